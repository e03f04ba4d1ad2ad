/*
 * Builds and sends HTML emails to an online-store customer about a delivery record: two methods
 * announce a scheduled delivery (French, English) and two announce an order ready for pickup
 * (French, English). Each method reads company, default-email and online-store settings through
 * the caller's command and picks a reply-to address. It then concatenates an HTML body, adds one
 * row per delivered item with an optional embedded picture, and appends a reference table and a
 * company footer. The body and every picture go into one AlternateView that is passed to the
 * shared send routine. Besides their arguments, the methods read global state: the active branch
 * held by the singleton and the logged-in user.
 */
using System;
using MySqlConnector;
using System.Collections.Generic;
using System.IO;
using ShopifySync.Poco;
using System.Net.Mail;
using System.Net.Mime;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class ShopifyAPI
        {

            #region Couriel

            /// <summary>
            /// Sends the French "delivery scheduled" email for one delivery record to the address
            /// on the online order. When entirelyDelivered is false, the heading and the subject
            /// say the delivery is partial. The command must be usable for every lookup below,
            /// because each lookup and the send routine receive the same instance.
            /// </summary>
            public void EnvoyerCourrielLivraisonPlanifieeFr(MySqlCommand commande, Livraisons liv, Transaction transac, Order order, Entites.Succursale succ, bool entirelyDelivered)
            {
                // The record's own date is the default. It is replaced only for a
                // delivery-before-installation whose occurrence id is positive. For example, a
                // record with occurrence id 0 keeps liv.Date even if it is of that type.
                var date = liv.Date;
                if (liv.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation && liv.IdOccurenceLivraison > 0)
                {
                    // If no occurrence has that id, occ is null and the delivery date stays
                    // unchanged instead of failing.
                    var occ = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(commande, liv.IdOccurenceLivraison);
                    if (occ != null)
                        date = occ.Date;
                }

                // All three settings objects are built from the same command. Their values feed
                // the header, the store link, the reply-to address and the footer.
                Parametre.InfoCompagnie InfoCompagnie = new Parametre.InfoCompagnie(commande);
                Parametre.CourrielDefaut CourrielDefaut = new Parametre.CourrielDefaut(commande);
                Parametre.ParametreEnLigne enLigne = new Parametre.ParametreEnLigne(commande);

                // The reply-to address is chosen in order: the online grouping address if it is
                // not blank, otherwise the logged-in user's address if it is not blank, otherwise
                // the default company address. For example, a blank grouping address and a user
                // address set means the user's address is shown.
                string reply_to_courriel = CourrielDefaut.Courriel;
                if (!string.IsNullOrWhiteSpace(enLigne.CourrielRegroupement))
                    reply_to_courriel = enLigne.CourrielRegroupement;
                else if (!string.IsNullOrWhiteSpace(Auth.Usager.Courriel))
                    reply_to_courriel = Auth.Usager.Courriel;

                // The style block defines the buttonlink, simplelink and img-small classes that
                // the order link, the store link and the item thumbnails below rely on. The date
                // is shown with ToLongDateString, so its wording follows the current culture, not
                // the email language.
                string message = "<!DOCTYPE html> <html> <head> <style> " +
                    "\t.buttonlink " +
                    "\t{ " +
                    "\tbackground-color:#585858; color:#fff !important; text-decoration:none; border-radius:5px; font-weight:500; font-size: 16px;    padding: 20px 25px; " +
                    "\t} .simplelink {" +
                    "\tdisplay:inline; text-decoration:none;font-weight:500;color: darkslateblue;" +
                    "\tfont-weight: 600;" +
                    "\t} " +
                    "\t.img-small " +
                    "\t{ " +
                    "\t\twidth:50px; " +
                    "\t\theight:50px; " +
                    "\t\tborder-radius:10px; " +
                    "\t} </style> </head> <body style=\"font - family:Segoe UI; color:#585858;\">" +
                    "<div style=\"display:flex;\">" +
                    "<div style=\"margin:auto;\">  " +
                    "\t<p style=\"font-size:xx-large;\">"
                    + InfoCompagnie.Nom +
                    "</p> " +
                    "\t<p style=\"font-size:x-large;\">Votre livraison " + (entirelyDelivered ? string.Empty : "partielle ") + "est planifiée pour le <b>" +
                    date.ToLongDateString() +
                    "</b></p>  " +
                    "\t<div style=\"display:block;margin-bottom:50px;\"> " +
                    "\t\t<a href=\"" +
                    order.order_status_url +
                    "\" target=\"_blank\" class=\"buttonlink\">Afficher la commande</a> " +
                    "\t\t<p style=\"display:inline;margin-left:10px;\">ou</p><a class=\"simplelink\" style=\"margin-left:10px;\" href=\"" +
                    enLigne.Url +
                    "\" target=\"_blank\">Visitez notre boutique</a> " +
                    "\t</div>";

                message += "<p style=\"margin-block-start:0;font-size:x-large;\">Articles compris dans la livraison</p>";

                // Collects every image that the HTML refers to by cid, including the logo added
                // later. They must all be attached to the same view before sending, or the img
                // tags have nothing to point to.
                List<LinkedResource> listeImages = new List<LinkedResource>();

                // Each detail line of this delivery becomes one row in the body. If the query
                // returns no lines, the section heading is still written with nothing under it.
                foreach (var commandeInterne in Singleton.GetInstance.GetDatabase2.GetLivraison.GetDetailLivraisonPourEnvoieCourriel(commande, liv.IdLivraison))
                {
                    // Only lines with a non-blank MIME type get a thumbnail. The others fall
                    // through to a text-only row.
                    if (!string.IsNullOrWhiteSpace(commandeInterne.MimeType))
                    {
                        // The part after the slash becomes the file extension. For example,
                        // image/png gives png. The MIME type must therefore contain a slash.
                        var type = commandeInterne.MimeType.Split('/')[1];
                        // A fresh GUID as the file name keeps two items, or two concurrent sends,
                        // from writing to the same temporary file.
                        var filepath = Path.GetTempPath() + Guid.NewGuid().ToString() + "." + type;
                        File.WriteAllBytes(filepath, commandeInterne.Image);

                        // The resource is loaded from the temporary file just written. Its content
                        // type is set from the stored MIME type, not from the extension.
                        LinkedResource item = new LinkedResource(filepath);
                        item.ContentType = new ContentType(commandeInterne.MimeType);
                        // The random ContentId is the value the img tag's cid: URL uses to find
                        // this attachment inside the message.
                        item.ContentId = Guid.NewGuid().ToString();

                        message += "<div style=\"display:flex;padding-bottom:20px;\"><img class=\"img-small\" src=\"cid:" + item.ContentId + "\" />" +
                            "<p style=\"margin-left:15px;\">" + commandeInterne.DescriptionFR + " x " + Methodes.DecimalToString(commandeInterne.QuantiteLivree) + " " + commandeInterne.UM + "</p></div>";


                        listeImages.Add(item);
                    }
                    else
                    {
                        // Each row has the same layout as the image row, minus the picture:
                        // description, " x ", the formatted delivered quantity, then the unit.
                        message += "<div style=\"display:flex;padding-bottom:20px;\">" +
                            "<p style=\"margin-left:15px;\">" + commandeInterne.DescriptionFR + " x " + Methodes.DecimalToString(commandeInterne.QuantiteLivree) + " " + commandeInterne.UM + "</p></div>";
                    }
                }

                // The province comes from the succ argument. The logo below comes from the
                // singleton's active branch, so the two can describe different branches.
                Comptabilite.Province provinceSucc = Singleton.GetInstance.GetDatabase2.GetProvince.GetProvinceParId(commande, succ.IdProvince);

                // The logo stays null when the active branch has neither a stored image nor a
                // non-blank logo path. In that case the footer omits the img tag.
                LinkedResource LogoCompagnie = null;
                if (Singleton.GetInstance.SuccursaleActive.LogoCompagnie != null)
                {
                    // The stored logo bytes are decompressed before use and wrapped in a memory
                    // stream for the resource.
                    MemoryStream ms = new MemoryStream(Methodes.DeCompressByteArray(Singleton.GetInstance.SuccursaleActive.LogoCompagnie));
                    LogoCompagnie = new LinkedResource(ms);
                }
                else if (!string.IsNullOrWhiteSpace(Singleton.GetInstance.SuccursaleActive.LogoPrincipal))
                {
                    // When no stored image exists, LogoPrincipal is passed to the file-name
                    // constructor of LinkedResource, so it is read as a path to an image file.
                    LogoCompagnie = new LinkedResource(Singleton.GetInstance.SuccursaleActive.LogoPrincipal);
                }

                if (LogoCompagnie != null)
                {
                    // The content type is set to image/jpeg whichever source supplied the logo.
                    // The ContentId must be assigned here, before the footer below is built,
                    // because the footer writes it into the img src.
                    LogoCompagnie.ContentType = new ContentType("image/jpeg");
                    LogoCompagnie.ContentId = Guid.NewGuid().ToString();
                    listeImages.Add(LogoCompagnie);
                }


                // The footer holds a reference table (transaction reference, invoice, delivery
                // number, online order number), a mailto link to the reply-to address, the
                // optional logo, and the company address block. The province is shown with its
                // NomAn value.
                message +=
                    "<div style=\"display:flex;width:100%;border-top:1px solid gray;margin-top:25px;padding:5px;\">" +
                            "<table style=\"width:50%;\">" +
                            "<tr><th colspan=\"2\" style=\"text-align:left;\">Références " + InfoCompagnie.Nom.ToLower() + "</th></tr>" +
                            "<tr>" + "<td>Référence</td>" + "<td>" + transac.Reference.ToString() + "</td></tr>" +
                            "<tr><td>Facture</td><td>" + transac.StrFacture + "</td></tr>" +
                            "<tr><td>Livraison / Cueillette</td><td>" + liv.Numero + "</td></tr>" +
                            "<tr><td>Commande Shopify</td><td>" + order.order_number.ToString() + "</td></tr>" +
                            "</table>" + 
                  "</div>" +
                  "<div style=\"display:block;width:100%;border-top:1px solid gray;\">" +
                    "<p style=\"display:inline;font-size:small;\">Si vous avez des questions, veuillez répondre à cet e-mail ou nous contacter à</p>" +
                    "<a class=\"simplelink\" style=\"margin-left:5px;font-size:small;\" href=\"mailto:" + reply_to_courriel + "\" target=\"_blank\">" + reply_to_courriel + "</a></div> " +
                  "<div style=\"display: flex;margin-top:10px;\">" +
                    (LogoCompagnie != null ? "<img src=\"cid:" + LogoCompagnie.ContentId + "\"/>" : "") + "<p style=\"margin-left:20px;font-size:x-small;\">" + InfoCompagnie.Nom + "<br />"
                    + InfoCompagnie.Adresse + "<br />" + InfoCompagnie.Ville + " (" + provinceSucc.NomAn + ") " + InfoCompagnie.CodePostal + "<br />" + InfoCompagnie.GetTelephonePrincipal() + "<br />" + InfoCompagnie.SiteWeb + "</p></div></div></div> </body> </html>";

                // The view is built from the finished string, so the body must be complete before
                // this line. A null encoding leaves the choice to the framework's default.
                AlternateView alt_view = AlternateView.CreateAlternateViewFromString(message, null, "text/html");

                // Each collected resource is attached so that every cid: reference in the HTML
                // resolves to an embedded part of the message.
                listeImages.ForEach(r => alt_view.LinkedResources.Add(r));
                var subject = entirelyDelivered ? "Livraison planifiée !" : "Livraison partielle planifiée !";
                // Both the raw HTML and the view with its attachments are handed to the shared
                // send routine, addressed to the email on the order.
                Methodes.EnvoyerCourrielAutomatiqueVenteEnLigne(commande, order.email, subject, message, false, false, false, null, null, true, alt_view);
            }

            /// <summary>
            /// English twin of the French scheduled-delivery method. It uses the same date rule,
            /// reply-to order, logo logic and footer, but English wording and DescriptionAN for the
            /// items. Changes to one of the two usually need to be mirrored in the other.
            /// </summary>
            public void EnvoyerCourrielLivraisonPlanifieeAn(MySqlCommand commande, Livraisons liv, Transaction transac, Order order, Entites.Succursale succ, bool entirelyDelivered)
            {
                var date = liv.Date;
                // As in the French version, an occurrence date replaces liv.Date only for a
                // delivery-before-installation with a positive occurrence id that is found.
                if (liv.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation && liv.IdOccurenceLivraison > 0)
                {
                    var occ = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(commande, liv.IdOccurenceLivraison);
                    if (occ != null)
                        date = occ.Date;
                }

                Parametre.InfoCompagnie InfoCompagnie = new Parametre.InfoCompagnie(commande);
                Parametre.CourrielDefaut CourrielDefaut = new Parametre.CourrielDefaut(commande);
                Parametre.ParametreEnLigne enLigne = new Parametre.ParametreEnLigne(commande);

                // Reply-to precedence is the same: grouping address, then logged-in user, then
                // default address.
                string reply_to_courriel = CourrielDefaut.Courriel;
                if (!string.IsNullOrWhiteSpace(enLigne.CourrielRegroupement))
                    reply_to_courriel = enLigne.CourrielRegroupement;
                else if (!string.IsNullOrWhiteSpace(Auth.Usager.Courriel))
                    reply_to_courriel = Auth.Usager.Courriel;

                // The heading inserts "partial " only when entirelyDelivered is false, giving
                // "Your partial delivery is scheduled for" followed by the long date.
                string message = "<!DOCTYPE html> <html> <head> <style> " +
                    "\t.buttonlink " +
                    "\t{ " +
                    "\tbackground-color:#585858; color:#fff !important; text-decoration:none; border-radius:5px; font-weight:500; font-size: 16px;    padding: 20px 25px; " +
                    "\t} .simplelink {" +
                    "\tdisplay:inline; text-decoration:none;font-weight:500;color: darkslateblue;" +
                    "\tfont-weight: 600;" +
                    "\t} " +
                    "\t.img-small " +
                    "\t{ " +
                    "\t\twidth:50px; " +
                    "\t\theight:50px; " +
                    "\t\tborder-radius:10px; " +
                    "\t} </style> </head> <body style=\"font - family:Segoe UI; color:#585858;\">" +
                    "<div style=\"display:flex;\">" +
                    "<div style=\"margin:auto;\">  " +
                    "\t<p style=\"font-size:xx-large;\">"
                    + InfoCompagnie.Nom +
                    "</p> " +
                    "\t<p style=\"font-size:x-large;\">Your " + (entirelyDelivered ? string.Empty : "partial ") + "delivery is scheduled for <b>" +
                    date.ToLongDateString() +
                    "</b></p>  " +
                    "\t<div style=\"display:block;margin-bottom:50px;\"> " +
                    "\t\t<a href=\"" +
                    order.order_status_url +
                    "\" target=\"_blank\" class=\"buttonlink\">Show Order</a><p style=\"display:inline;margin-left:10px;\">or</p><a class=\"simplelink\" style=\"margin-left:10px;\" href=\"" +
                    enLigne.Url +
                    "\" target=\"_blank\">Visit our store</a></div>";

                message += "<p style=\"margin-block-start:0;font-size:x-large;\">Items included in delivery</p>";

                List<LinkedResource> listeImages = new List<LinkedResource>();

                foreach (var commandeInterne in Singleton.GetInstance.GetDatabase2.GetLivraison.GetDetailLivraisonPourEnvoieCourriel(commande, liv.IdLivraison))
                {
                    if (!string.IsNullOrWhiteSpace(commandeInterne.MimeType))
                    {
                        // The extension is again taken from the text after the slash in the MIME
                        // type, and the thumbnail is written to a uniquely named temporary file.
                        var type = commandeInterne.MimeType.Split('/')[1];
                        var filepath = Path.GetTempPath() + Guid.NewGuid().ToString() + "." + type;
                        File.WriteAllBytes(filepath, commandeInterne.Image);

                        LinkedResource item = new LinkedResource(filepath);
                        item.ContentType = new ContentType(commandeInterne.MimeType);
                        item.ContentId = Guid.NewGuid().ToString();

                        // The img tag points at the ContentId just assigned, so that id must not
                        // change before the view is built.
                        message += "<div style=\"display:flex;padding-bottom:20px;\"><img class=\"img-small\" src=\"cid:" + item.ContentId + "\" />" +
                            "<p style=\"margin-left:15px;\">" + commandeInterne.DescriptionAN + " x " + Methodes.DecimalToString(commandeInterne.QuantiteLivree) + " " + commandeInterne.UM + "</p></div>";


                        listeImages.Add(item);
                    }
                    else
                    {
                        message += "<div style=\"display:flex;padding-bottom:20px;\">" +
                            "<p style=\"margin-left:15px;\">" + commandeInterne.DescriptionAN + " x " + Methodes.DecimalToString(commandeInterne.QuantiteLivree) + " " + commandeInterne.UM + "</p></div>";
                    }
                }

                Comptabilite.Province provinceSucc = Singleton.GetInstance.GetDatabase2.GetProvince.GetProvinceParId(commande, succ.IdProvince);

                // The logo source is the singleton's active branch, not the succ argument: first
                // the decompressed stored image, then the LogoPrincipal path.
                LinkedResource LogoCompagnie = null;
                if (Singleton.GetInstance.SuccursaleActive.LogoCompagnie != null)
                {
                    MemoryStream ms = new MemoryStream(Methodes.DeCompressByteArray(Singleton.GetInstance.SuccursaleActive.LogoCompagnie));
                    LogoCompagnie = new LinkedResource(ms);
                }
                else if (!string.IsNullOrWhiteSpace(Singleton.GetInstance.SuccursaleActive.LogoPrincipal))
                {
                    LogoCompagnie = new LinkedResource(Singleton.GetInstance.SuccursaleActive.LogoPrincipal);
                }

                if (LogoCompagnie != null)
                {
                    LogoCompagnie.ContentType = new ContentType("image/jpeg");
                    LogoCompagnie.ContentId = Guid.NewGuid().ToString();
                    listeImages.Add(LogoCompagnie);
                }


                // This block has the same reference rows as the French version, including the
                // online order number, followed by the contact link and the address block with the
                // optional logo.
                message +=
                "<div style=\"display:flex;width:100%;border-top:1px solid gray;margin-top:25px;padding:5px;\">" +
                "<table style=\"width:50%;\">" +
                "<tr><th colspan=\"2\" style=\"text-align:left;\">References " + InfoCompagnie.Nom.ToLower() + "</th></tr>" + "<tr>" + "<td>Reference</td>" + "<td>" + transac.Reference.ToString() + "</td></tr>" +
                "<tr><td>Invoice</td><td>" + transac.StrFacture + "</td></tr>" +
                "<tr><td>Delivery / Pickup</td><td>" + liv.Numero + "</td></tr>" +
                "<tr><td>Shopify Order</td><td>" + order.order_number.ToString() + "</td></tr>"
                + "</table>" + "</div>" +

                  "<div style=\"display:block;width:100%;border-top:1px solid gray;\"><p style=\"display:inline;font-size:small;\">If you have any questions, please reply to this email or contact us at </p>" +
                "<a class=\"simplelink\" style=\"margin-left:5px;font-size:small;\" href=\"mailto:" + reply_to_courriel + "\" target=\"_blank\">" + reply_to_courriel + "</a></div> <div style=\"display: flex;margin-top:10px\">" + (LogoCompagnie != null ? "<img src=\"cid:" + LogoCompagnie.ContentId + "\"/>" : "") + "<p style=\"margin-left:20px;font-size:x-small;\">" + InfoCompagnie.Nom + "<br />" + InfoCompagnie.Adresse + "<br />" + InfoCompagnie.Ville + " (" + provinceSucc.NomAn + ") " + InfoCompagnie.CodePostal + "<br />" + InfoCompagnie.GetTelephonePrincipal() + "<br />" + InfoCompagnie.SiteWeb + "</p></div></div></div> </body> </html>";

                AlternateView alt_view = AlternateView.CreateAlternateViewFromString(message, null, "text/html");

                listeImages.ForEach(r => alt_view.LinkedResources.Add(r));
                // The subject changes with entirelyDelivered in the same way the heading does.
                var subject = entirelyDelivered ? "Scheduled Delivery !" : "Scheduled Partial Delivery !";
                Methodes.EnvoyerCourrielAutomatiqueVenteEnLigne(commande, order.email, subject, message, false, false, false, null, null, true, alt_view);
            }

            /// <summary>
            /// Sends the French "ready for pickup" email. This method has no date lookup and no
            /// partial flag. The online order number appears above the item list, and the reference
            /// table below leaves out the online order row.
            /// </summary>
            public void EnvoyerCourrielCueillettePreteFr(MySqlCommand commande, Livraisons liv, Transaction transac, Order order, Entites.Succursale succ)
            {
                Parametre.InfoCompagnie InfoCompagnie = new Parametre.InfoCompagnie(commande);
                Parametre.CourrielDefaut CourrielDefaut = new Parametre.CourrielDefaut(commande);
                Parametre.ParametreEnLigne enLigne = new Parametre.ParametreEnLigne(commande);

                string reply_to_courriel = CourrielDefaut.Courriel;
                if (!string.IsNullOrWhiteSpace(enLigne.CourrielRegroupement))
                    reply_to_courriel = enLigne.CourrielRegroupement;
                else if (!string.IsNullOrWhiteSpace(Auth.Usager.Courriel))
                    reply_to_courriel = Auth.Usager.Courriel;

                // This style block differs from the delivery emails. Here buttonlink is a fixed
                // 200 by 70 flex box, and simplelink is a flex item in indian red.
                string message = "<!DOCTYPE html> <html> <head> <style> " +
                "\t.buttonlink " +
                "\t{ " +
                "\tdisplay:flex; background-color:#585858; color:white; text-decoration:none; " +
                "\twidth:200px; " +
                    "\t\theight:70px; align-items:center; justify-content:center; border-radius:5px; font-weight:500; " +
                    "\t} " +
                    "\t.simplelink " +
                    "\t{ " +
                    "\t\tdisplay:flex; " +
                    "\t\talign-items:center; " +
                    "\t\ttext-decoration:none; " +
                    "\t\tcolor:indianred; " +
                    "\t\tfont-weight:500; " +
                    "\t} " +
                    "\t.img-small " +
                    "\t{ " +
                    "\t\twidth:50px; " +
                    "\t\theight:50px; " +
                    "\t\tborder-radius:10px; " +
                    "\t} </style> </head> <body style=\"font - family:Segoe UI; color:#585858;\">" +
                    "<div style=\"display:flex;\">" +
                    "<div style=\"margin:auto;\">  " +
                    "\t<p style=\"font-size:xx-large;\">"
                    + InfoCompagnie.Nom +
                    "</p> " +
                    "\t<p style=\"font-size:x-large;\">Votre commande est prête pour ramassage !" +
                    "</p>" +
                    "<div style=\"display:flex;margin-bottom:50px;\"> " +
                    "\t\t<a href=\"" +
                    order.order_status_url +
                    "\" target=\"_blank\" class=\"buttonlink\">Afficher la commande</a><p style=\"display:flex;align-items:center;margin-left:10px;\">ou</p>" +
                    "<a class=\"simplelink\" style=\"margin-left:10px;\" href=\"" +
                    enLigne.Url +
                    "\" target=\"_blank\">Visitez notre boutique</a></div> " +
                    "<p style=\"margin-block-end:0;font-weight:100;\">COMMANDE #" + order.order_number.ToString() + "</p> " +
                    "\t<p style=\"margin-block-start:0;font-size:x-large;\">Articles compris dans la commande</p>";

                // The same image collection and per-line loop as the delivery emails are used
                // here, applied to this pickup's detail lines.
                List<LinkedResource> listeImages = new List<LinkedResource>();
                foreach (var commandeInterne in Singleton.GetInstance.GetDatabase2.GetLivraison.GetDetailLivraisonPourEnvoieCourriel(commande, liv.IdLivraison))
                {
                    if (!string.IsNullOrWhiteSpace(commandeInterne.MimeType))
                    {
                        // The MIME type must contain a slash, because the text after it names the
                        // temporary file's extension, such as jpeg for image/jpeg.
                        var type = commandeInterne.MimeType.Split('/')[1];
                        var filepath = Path.GetTempPath() + Guid.NewGuid().ToString() + "." + type;
                        File.WriteAllBytes(filepath, commandeInterne.Image);

                        LinkedResource item = new LinkedResource(filepath);
                        item.ContentType = new ContentType(commandeInterne.MimeType);
                        item.ContentId = Guid.NewGuid().ToString();

                        // Each thumbnail row uses the French description, and its img src is the
                        // cid of the resource created just above.
                        message += "<div style=\"display:flex;padding-bottom:20px;\"><img class=\"img-small\" src=\"cid:" + item.ContentId + "\" />" +
                            "<p style=\"margin-left:15px;\">" + commandeInterne.DescriptionFR + " x " + Methodes.DecimalToString(commandeInterne.QuantiteLivree) + " " + commandeInterne.UM + "</p></div>";


                        listeImages.Add(item);
                    }
                    else
                    {
                        message += "<div style=\"display:flex;padding-bottom:20px;\">" +
                            "<p style=\"margin-left:15px;\">" + commandeInterne.DescriptionFR + " x " + Methodes.DecimalToString(commandeInterne.QuantiteLivree) + " " + commandeInterne.UM + "</p></div>";
                    }
                }

                // The province is again looked up from the succ argument and printed with NomAn in
                // the footer.
                Comptabilite.Province provinceSucc = Singleton.GetInstance.GetDatabase2.GetProvince.GetProvinceParId(commande, succ.IdProvince);

                // The logo is chosen exactly as in the delivery emails: the compressed stored
                // image first, otherwise the logo path, otherwise no logo.
                LinkedResource LogoCompagnie = null;
                if (Singleton.GetInstance.SuccursaleActive.LogoCompagnie != null)
                {
                    MemoryStream ms = new MemoryStream(Methodes.DeCompressByteArray(Singleton.GetInstance.SuccursaleActive.LogoCompagnie));
                    LogoCompagnie = new LinkedResource(ms);
                }
                else if (!string.IsNullOrWhiteSpace(Singleton.GetInstance.SuccursaleActive.LogoPrincipal))
                {
                    LogoCompagnie = new LinkedResource(Singleton.GetInstance.SuccursaleActive.LogoPrincipal);
                }

                if (LogoCompagnie != null)
                {
                    // The logo's ContentId has to exist before the footer string below references
                    // it.
                    LogoCompagnie.ContentType = new ContentType("image/jpeg");
                    LogoCompagnie.ContentId = Guid.NewGuid().ToString();
                    listeImages.Add(LogoCompagnie);
                }


                // The reference table has three rows (reference, invoice, delivery or pickup
                // number). The top margin is 50px instead of 25px.
                message +=
                    "<div style=\"display:flex;width:100%;border-top:1px solid gray;margin-top:50px;padding:5px;\">" +
                            "<table style=\"width:50%;\">" +
                            "<tr><th colspan=\"2\" style=\"text-align:left;\">Références " + InfoCompagnie.Nom.ToLower() + "</th></tr>" +
                            "<tr>" + "<td>Référence</td>" + "<td>" + transac.Reference.ToString() + "</td></tr>" +
                            "<tr><td>Facture</td><td>" + transac.StrFacture + "</td></tr>" +
                            "<tr><td>Livraison / Cueillette</td><td>" + liv.Numero + "</td></tr>" +
                            "</table>" + "</div>" +
                  "<div style=\"display:flex;width:100%;border-top:1px solid gray;\">" +
                "<p style=\"display:flex;font-size:small;\">Si vous avez des questions, veuillez répondre à cet e-mail ou nous contacter à</p><a class=\"simplelink\" style=\"margin-left:5px;font-size:small;\" href=\"mailto:" + reply_to_courriel + "\" target=\"_blank\">" + reply_to_courriel + "</a></div> <div style=\"display: flex;\">" + (LogoCompagnie != null ? "<img src=\"cid:" + LogoCompagnie.ContentId + "\"/>" : "") + "<p style=\"margin-left:20px;font-size:x-small;\">" + InfoCompagnie.Nom + "<br />" + InfoCompagnie.Adresse + "<br />" + InfoCompagnie.Ville + " (" + provinceSucc.NomAn + ") " + InfoCompagnie.CodePostal + "<br />" + InfoCompagnie.GetTelephonePrincipal() + "<br />" + InfoCompagnie.SiteWeb + "</p></div></div></div> </body> </html>";

                // The view wraps the finished HTML, and the next line attaches every thumbnail and
                // the logo so their cid links resolve.
                AlternateView alt_view = AlternateView.CreateAlternateViewFromString(message, null, "text/html");

                listeImages.ForEach(r => alt_view.LinkedResources.Add(r));
                // The subject is fixed because a pickup has no partial variant.
                var subject = "Commande prête pour ramassage !";
                Methodes.EnvoyerCourrielAutomatiqueVenteEnLigne(commande, order.email, subject, message, false, false, false, null, null, true, alt_view);
            }

            /// <summary>
            /// English twin of the French pickup method. It uses DescriptionAN for the items and
            /// English labels, with the same three-row reference table and the same logo and
            /// reply-to rules.
            /// </summary>
            public void EnvoyerCourrielCueillettePreteAn(MySqlCommand commande, Livraisons liv, Transaction transac, Order order, Entites.Succursale succ)
            {
                Parametre.InfoCompagnie InfoCompagnie = new Parametre.InfoCompagnie(commande);
                Parametre.CourrielDefaut CourrielDefaut = new Parametre.CourrielDefaut(commande);
                Parametre.ParametreEnLigne enLigne = new Parametre.ParametreEnLigne(commande);

                string reply_to_courriel = CourrielDefaut.Courriel;
                // Reply-to precedence is the same as in the other methods: grouping address, then
                // logged-in user, then default address.
                if (!string.IsNullOrWhiteSpace(enLigne.CourrielRegroupement))
                    reply_to_courriel = enLigne.CourrielRegroupement;
                else if (!string.IsNullOrWhiteSpace(Auth.Usager.Courriel))
                    reply_to_courriel = Auth.Usager.Courriel;

                // The header shows the company name, the ready-for-pickup line, the order and
                // store links, and "ORDER #" with the online order number, followed by the item
                // section heading.
                string message = "<!DOCTYPE html> <html> <head> <style> " +
                "\t.buttonlink " +
                "\t{ " +
                "\tdisplay:flex; background-color:#585858; color:white; text-decoration:none; " +
                "\twidth:200px; " +
                    "\t\theight:70px; align-items:center; justify-content:center; border-radius:5px; font-weight:500; " +
                    "\t} " +
                    "\t.simplelink " +
                    "\t{ " +
                    "\t\tdisplay:flex; " +
                    "\t\talign-items:center; " +
                    "\t\ttext-decoration:none; " +
                    "\t\tcolor:indianred; " +
                    "\t\tfont-weight:500; " +
                    "\t} " +
                    "\t.img-small " +
                    "\t{ " +
                    "\t\twidth:50px; " +
                    "\t\theight:50px; " +
                    "\t\tborder-radius:10px; " +
                    "\t} </style> </head> <body style=\"font - family:Segoe UI; color:#585858;\">" +
                    "<div style=\"display:flex;\">" +
                    "<div style=\"margin:auto;\">  " +
                    "\t<p style=\"font-size:xx-large;\">"
                    + InfoCompagnie.Nom +
                    "</p> " +
                    "\t<p style=\"font-size:x-large;\">Your order is ready for pickup !" +
                    "</p>" +
                    "<div style=\"display:flex;margin-bottom:50px;\"><a href=\"" +
                    order.order_status_url +
                    "\" target=\"_blank\" class=\"buttonlink\">Show Order</a><p style=\"display:flex;align-items:center;margin-left:10px;\">or</p><a class=\"simplelink\" style=\"margin-left:10px;\" href=\"" +
                    enLigne.Url +
                    "\" target=\"_blank\">Visit our store</a></div>" + "<p style=\"margin-block-end:0;font-weight:100;\">ORDER #" + order.order_number.ToString() + "</p> " +
                    "\t<p style=\"margin-block-start:0;font-size:x-large;\">Items included in order</p>";

                // The images collected here end up in the same view as the logo, in the order they
                // are added.
                List<LinkedResource> listeImages = new List<LinkedResource>();
                foreach (var commandeInterne in Singleton.GetInstance.GetDatabase2.GetLivraison.GetDetailLivraisonPourEnvoieCourriel(commande, liv.IdLivraison))
                {
                    if (!string.IsNullOrWhiteSpace(commandeInterne.MimeType))
                    {
                        // The file extension comes from the text after the slash. For example,
                        // image/jpeg gives a .jpeg temporary file.
                        var type = commandeInterne.MimeType.Split('/')[1];
                        var filepath = Path.GetTempPath() + Guid.NewGuid().ToString() + "." + type;
                        File.WriteAllBytes(filepath, commandeInterne.Image);

                        LinkedResource item = new LinkedResource(filepath);
                        item.ContentType = new ContentType(commandeInterne.MimeType);
                        item.ContentId = Guid.NewGuid().ToString();

                        message += "<div style=\"display:flex;padding-bottom:20px;\"><img class=\"img-small\" src=\"cid:" + item.ContentId + "\" />" +
                            "<p style=\"margin-left:15px;\">" + commandeInterne.DescriptionAN + " x " + Methodes.DecimalToString(commandeInterne.QuantiteLivree) + " " + commandeInterne.UM + "</p></div>";


                        listeImages.Add(item);
                    }
                    else
                    {
                        message += "<div style=\"display:flex;padding-bottom:20px;\">" +
                            "<p style=\"margin-left:15px;\">" + commandeInterne.DescriptionAN + " x " + Methodes.DecimalToString(commandeInterne.QuantiteLivree) + " " + commandeInterne.UM + "</p></div>";
                    }
                }

                Comptabilite.Province provinceSucc = Singleton.GetInstance.GetDatabase2.GetProvince.GetProvinceParId(commande, succ.IdProvince);

                // The logo is taken from the active branch in the singleton, not from the succ
                // argument.
                LinkedResource LogoCompagnie = null;
                if (Singleton.GetInstance.SuccursaleActive.LogoCompagnie != null)
                {
                    MemoryStream ms = new MemoryStream(Methodes.DeCompressByteArray(Singleton.GetInstance.SuccursaleActive.LogoCompagnie));
                    LogoCompagnie = new LinkedResource(ms);
                }
                else if (!string.IsNullOrWhiteSpace(Singleton.GetInstance.SuccursaleActive.LogoPrincipal))
                {
                    LogoCompagnie = new LinkedResource(Singleton.GetInstance.SuccursaleActive.LogoPrincipal);
                }

                if (LogoCompagnie != null)
                {
                    LogoCompagnie.ContentType = new ContentType("image/jpeg");
                    LogoCompagnie.ContentId = Guid.NewGuid().ToString();
                    listeImages.Add(LogoCompagnie);
                }


                // The footer omits the online order row because the order number was already
                // printed above the item list.
                message +=
                    "<div style=\"display:flex;width:100%;border-top:1px solid gray;margin-top:50px;padding:5px;\">" +
                            "<table style=\"width:50%;\">" +
                            "<tr><th colspan=\"2\" style=\"text-align:left;\">References " + InfoCompagnie.Nom.ToLower() + "</th></tr>" +
                            "<tr>" + "<td>Reference</td>" + "<td>" + transac.Reference.ToString() + "</td></tr>" +
                            "<tr><td>Invoice</td><td>" + transac.StrFacture + "</td></tr>" +
                            "<tr><td>Delivery / Pickup</td><td>" + liv.Numero + "</td></tr>" +
                            "</table>" + "</div>" +
                  "<div style=\"display:flex;width:100%;border-top:1px solid gray;\">" +
                "<p style=\"display:flex;font-size:small;\">If you have any questions, please reply to this email or contact us at </p><a class=\"simplelink\" style=\"margin-left:5px;font-size:small;\" href=\"mailto:" + reply_to_courriel + "\" target=\"_blank\">" + reply_to_courriel + "</a></div> <div style=\"display: flex;\">" + (LogoCompagnie != null ? "<img src=\"cid:" + LogoCompagnie.ContentId + "\"/>" : "") + "<p style=\"margin-left:20px;font-size:x-small;\">" + InfoCompagnie.Nom + "<br />" + InfoCompagnie.Adresse + "<br />" + InfoCompagnie.Ville + " (" + provinceSucc.NomAn + ") " + InfoCompagnie.CodePostal + "<br />" + InfoCompagnie.GetTelephonePrincipal() + "<br />" + InfoCompagnie.SiteWeb + "</p></div></div></div> </body> </html>";

                // The view is created only after the last concatenation, so that it contains the
                // full body.
                AlternateView alt_view = AlternateView.CreateAlternateViewFromString(message, null, "text/html");

                listeImages.ForEach(r => alt_view.LinkedResources.Add(r));
                var subject = "Your order is ready for pickup !";
                // The shared routine receives the order's email, the fixed subject, the HTML and
                // the view carrying the embedded images.
                Methodes.EnvoyerCourrielAutomatiqueVenteEnLigne(commande, order.email, subject, message, false, false, false, null, null, true, alt_view);
            }

            #endregion
        }
    }
}
