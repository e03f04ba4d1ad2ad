using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using ShopifySync.Poco;
using WELMEVEX;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class ShopifyAPI
        {
#if false // déjà déclaré dans GetDatabase.ModeleEtiquetteEtShopifyAPI.cs
            private Solvaria solvaria;
#endif

            /// <summary>
            /// Builds and sends the English "delivery on its way" e-mail to the order's customer
            /// address. Each delivered line is listed, with its picture when one is stored, and the
            /// footer shows the references and company details.
            /// </summary>
            public void EnvoyerCourrielLivraisonEnRouteAn(Livraisons liv, Transaction transac, ShopifySync.Poco.Order order, Entites.Succursale succ)
            {

                Parametre.InfoCompagnie parametre_InfoCompagnie = new Parametre.InfoCompagnie();
                Parametre.CourrielDefaut parametre_CourrielDefaut = new Parametre.CourrielDefaut();
                Parametre.ParametreEnLigne parametreEnLigne = new Parametre.ParametreEnLigne();

                // The contact address shown in the footer is chosen in this order: the grouping
                // address from the online settings, then the signed-in user's address, then the
                // default address.
                string courriel = parametre_CourrielDefaut.Courriel;

                if (!string.IsNullOrWhiteSpace(parametreEnLigne.CourrielRegroupement))
                    courriel = parametreEnLigne.CourrielRegroupement;
                else if (!string.IsNullOrWhiteSpace(Auth.Usager.Courriel))
                    courriel = Auth.Usager.Courriel;

                string html = "<!DOCTYPE html> " +
                    "<html> " +
                    "<head> " +
                    "<style> " +
                    "	.buttonlink " +
                    "	{ " +
                    "	background-color:#585858; color:#fff !important; text-decoration:none; border-radius:5px; font-weight:500; font-size: 16px;    padding: 20px 25px; " +
                    "	}" +
                    " .simplelink {" +
                    "	display:inline; text-decoration:none;font-weight:500;color: darkslateblue;" +
                    "	font-weight: 600;" +
                    "	}" +
                    "	.img-small " +
                    "	{ " +
                    "		width:50px; " +
                    "		height:50px; " +
                    "		border-radius:10px; " +
                    "	} " +
                    "</style> " +
                    "</head> " +
                    "<body style=\"font - family:Segoe UI; color:#585858;\">" +
                    "<div style=\"display:flex;\">" +
                    "<div style=\"margin:auto;\"> " +
                " " +
                "	<p style=\"font-size:xx-large;\">";
                html += parametre_InfoCompagnie.Nom;
                html += "</p> " +
                "	<p style=\"font-size:x-large;\">Your delivery is on its way !";
                html += "</p>" +
                "<div style=\"display:block;margin-bottom:50px;\">" +
                "<a href=\"";
                html += order.order_status_url;
                html += "\" target=\"_blank\" class=\"buttonlink\">Show Order</a>" +
                "<p style=\"display:inline;margin-left:10px;\">or</p>" +
                "<a class=\"simplelink\" style=\"margin-left:10px;\" href=\"";
                html += parametreEnLigne.Url;
                html += "\" target=\"_blank\">Visit our store</a>" +
                "</div>";
                html += "<p style=\"margin-block-start:0;font-size:x-large;\">Items included in delivery</p>";

                List<System.Net.Mail.LinkedResource> lstLinkedResources = new List<System.Net.Mail.LinkedResource>();

                var detailLivraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetDetailLivraisonPourEnvoieCourriel(liv.IdLivraison);

                foreach (var item in detailLivraison)
                {
                    if (!string.IsNullOrWhiteSpace(item.MimeType))
                    {
                        // The file extension is taken from the part of the MIME type after the
                        // slash. For example, "image/png" gives "png". A MIME type without a slash
                        // makes the index fail.
                        string strExtension = item.MimeType.Split('/')[1];

                        // A fresh GUID names each temp file, so two items with the same picture
                        // type never overwrite each other.
                        string path = System.IO.Path.GetTempPath() + Guid.NewGuid()
                            + "." + strExtension;

                        System.IO.File.WriteAllBytes(path, item.Image);
                        var img = new System.Net.Mail.LinkedResource(path);

                        img.ContentType = new System.Net.Mime.ContentType(item.MimeType);
                        // The html below references the picture by "cid:" plus this id. The id
                        // must be set before the markup is built and must be the same id on the
                        // resource added to the view.
                        img.ContentId = Guid.NewGuid().ToString();

                        html += "<div style=\"display:flex;padding-bottom:20px;\"><img class=\"img-small\" src=\"cid:" + img.ContentId + "\" /><p style=\"margin-left:15px;\">" + item.DescriptionAN + " x " + RENSATIX.Methodes.DecimalToString(item.QuantiteLivree) + " " + item.UM + "</p></div>";

                        lstLinkedResources.Add(img);
                    }
                    else
                    {
                        html += "<div style=\"display:flex;padding-bottom:20px;\"><p style=\"margin-left:15px;\">" + item.DescriptionAN + " x " + RENSATIX.Methodes.DecimalToString(item.QuantiteLivree) + " " + item.UM + "</p></div>";
                    }
                }

                var province = Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(succ.IdProvince);

                System.Net.Mail.LinkedResource image = null;

                // A compressed logo stored on the active branch is preferred. The logo path is
                // used only when no stored logo exists.
                if (Singleton.GetInstance.SuccursaleActive.LogoCompagnie != null)
                {
                    System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(RENSATIX.Methodes.DeCompressByteArray(Singleton.GetInstance.SuccursaleActive.LogoCompagnie));
                    image = new System.Net.Mail.LinkedResource(memoryStream);
                }
                else if (!string.IsNullOrWhiteSpace(Singleton.GetInstance.SuccursaleActive.LogoPrincipal))
                {
                    image = new System.Net.Mail.LinkedResource(Singleton.GetInstance.SuccursaleActive.LogoPrincipal);
                }


                // Both logo sources are sent as image/jpeg, whatever the format of the data.
                if (image != null)
                {
                    image.ContentType = new System.Net.Mime.ContentType("image/jpeg");
                    image.ContentId = Guid.NewGuid().ToString();
                    lstLinkedResources.Add(image);
                }

                html += "<div style=\"display:flex;width:100%;border-top:1px solid gray;margin-top:25px;padding:5px;\">" +
                    "<table style=\"width:50%;\">" +
                    "<tr><th colspan=\"2\" style=\"text-align:left;\">References " + parametre_InfoCompagnie.Nom.ToLower() + "</th></tr>" +
                    "<tr><td>Reference</td><td>" + transac.Reference.ToString() + "</td></tr><tr><td>Invoice</td><td>" + transac.StrFacture + "</td></tr>" +
                    "<tr><td>Delivery / Pickup</td><td>" + liv.Numero + "</td></tr>" +
                    "<tr><td>Shopify Order</td><td>" + order.order_number.ToString() + "</td></tr></table></div>" +
                    "<div style=\"display:block;width:100%;border-top:1px solid gray;\"><p style=\"display:inline;font-size:small;\">If you have any questions, please reply to this email or contact us at </p><a class=\"simplelink\" style=\"margin-left:5px;font-size:small;\" href=\"mailto:" + courriel + "\" target=\"_blank\">" + courriel + "</a></div> " +
                "<div style=\"display: flex;margin-top:10px;\">" + (image != null ? "<img src=\"cid:" + image.ContentId + "\"/>" : "") + "<p style=\"margin-left:20px;font-size:x-small;\">" + parametre_InfoCompagnie.Nom + "<br />" +
                parametre_InfoCompagnie.Adresse + "<br />" + parametre_InfoCompagnie.Ville + " (" + province.NomAn + ") " + parametre_InfoCompagnie.CodePostal + "<br />" + parametre_InfoCompagnie.GetTelephonePrincipal() + "<br />" + parametre_InfoCompagnie.SiteWeb + "</p></div></div></div> </body> </html>";

                // The html is wrapped in an alternate view so the inline pictures travel as linked
                // resources of the same message. Without this, the cid references would not
                // resolve.
                System.Net.Mail.AlternateView alt_view = System.Net.Mail.AlternateView.CreateAlternateViewFromString(html, null, "text/html");

                // Every resource, item pictures and logo alike, must be attached to this view for
                // its cid to display.
                lstLinkedResources.ForEach(r => alt_view.LinkedResources.Add(r));

                string sujet = "Your delivery is on its way !";

                Methodes.EnvoyerCourrielAutomatiqueVenteEnLigne(order.email, sujet, html, false, false, false, null, null, true, alt_view);
            }

            /// <summary>
            /// French counterpart of the "order complete" e-mail. It uses French descriptions and
            /// labels, with the same contact-address choice, pictures and footer as the English
            /// versions.
            /// </summary>
            public void EnvoyerCourrielCompleteFr(Livraisons liv, Transaction transac, ShopifySync.Poco.Order order, Entites.Succursale succ)
            {
                Parametre.InfoCompagnie parametre_InfoCompagnie = new Parametre.InfoCompagnie();
                Parametre.CourrielDefaut parametre_CourrielDefaut = new Parametre.CourrielDefaut();
                Parametre.ParametreEnLigne parametrePourEnvoiCourriel = new Parametre.ParametreEnLigne();

                string courriel = parametre_CourrielDefaut.Courriel;

                // The same precedence applies: the grouping address, then the signed-in user's
                // address, then the default address.
                if (!string.IsNullOrWhiteSpace(parametrePourEnvoiCourriel.CourrielRegroupement))
                    courriel = parametrePourEnvoiCourriel.CourrielRegroupement;
                else if (!string.IsNullOrWhiteSpace(Auth.Usager.Courriel))
                    courriel = Auth.Usager.Courriel;

                string html = "<!DOCTYPE html> " +
                "<html> " +
                "<head> " +
                "<style> " +
                "	.buttonlink " +
                "	{ " +
                "	background-color:#585858; color:#fff !important; text-decoration:none; border-radius:5px; font-weight:500; font-size: 16px;    padding: 20px 25px; " +
                "	}" +
                " .simplelink {" +
                "	display:inline; text-decoration:none;font-weight:500;color: darkslateblue;" +
                "	font-weight: 600;" +
                "	} " +
                "	.img-small " +
                "	{ " +
                "		width:50px; " +
                "		height:50px; " +
                "		border-radius:10px; " +
                "	} " +
                "</style> " +
                "</head> " +
                "<body style=\"font - family:Segoe UI; color:#585858;\">" +
                "<div style=\"display:flex;\">" +
                "<div style=\"margin:auto;\"> " +
                " " +
                "	<p style=\"font-size:xx-large;\">";
                html += parametre_InfoCompagnie.Nom;
                html += "</p> " +
                "	<p style=\"font-size:x-large;\">Merci d'avoir magasiné chez " + parametre_InfoCompagnie.Nom.ToLower() + " !";
                html += "</p>" +
                "<div style=\"display:block;margin-bottom:50px;\"> " +
                "		<a href=\"";
                html += order.order_status_url;
                html += "\" target=\"_blank\" class=\"buttonlink\">Afficher la commande</a>" +
                "<p style=\"display:inline;margin-left:10px;\">ou</p>" +
                "<a class=\"simplelink\" style=\"margin-left:10px;\" href=\"";
                html += parametrePourEnvoiCourriel.Url;
                html += "\" target=\"_blank\">Visitez notre boutique</a>" +
                "</div>";
                html += "<p style=\"margin-block-start:0;font-size:x-large;\">Articles compris dans la commande</p>";

                List<System.Net.Mail.LinkedResource> lstLinkedResources = new List<System.Net.Mail.LinkedResource>();

                var detailLivraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetDetailLivraisonPourEnvoieCourriel(liv.IdLivraison);

                foreach (var item in detailLivraison)
                {
                    if (!string.IsNullOrWhiteSpace(item.MimeType))
                    {
                        // The extension comes from the part after the slash of the MIME type, as
                        // in the English versions.
                        string strExtension = item.MimeType.Split('/')[1];

                        string path = System.IO.Path.GetTempPath() + Guid.NewGuid()
                            + "." + strExtension;

                        System.IO.File.WriteAllBytes(path, item.Image);
                        var img = new System.Net.Mail.LinkedResource(path);

                        img.ContentType = new System.Net.Mime.ContentType(item.MimeType);
                        // This id links the resource to the "cid:" src written just below.
                        img.ContentId = Guid.NewGuid().ToString();

                        html += "<div style=\"display:flex;padding-bottom:20px;\"><img class=\"img-small\" src=\"cid:" + img.ContentId + "\" /><p style=\"margin-left:15px;\">" + item.DescriptionFR + " x " + RENSATIX.Methodes.DecimalToString(item.QuantiteLivree) + " " + item.UM + "</p></div>";

                        lstLinkedResources.Add(img);
                    }
                    else
                    {
                        html += "<div style=\"display:flex;padding-bottom:20px;\"><p style=\"margin-left:15px;\">" + item.DescriptionFR + " x " + RENSATIX.Methodes.DecimalToString(item.QuantiteLivree) + " " + item.UM + "</p></div>";
                    }
                }

                var province = Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(succ.IdProvince);

                System.Net.Mail.LinkedResource image = null;

                if (Singleton.GetInstance.SuccursaleActive.LogoCompagnie != null)
                {
                    System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(RENSATIX.Methodes.DeCompressByteArray(Singleton.GetInstance.SuccursaleActive.LogoCompagnie));
                    image = new System.Net.Mail.LinkedResource(memoryStream);
                }
                else if(!string.IsNullOrWhiteSpace(Singleton.GetInstance.SuccursaleActive.LogoPrincipal))
                {
                    image = new System.Net.Mail.LinkedResource(Singleton.GetInstance.SuccursaleActive.LogoPrincipal);
                }

                // The logo is always labelled image/jpeg, whichever source it came from.
                if (image != null)
                {
                    image.ContentType = new System.Net.Mime.ContentType("image/jpeg");
                    image.ContentId = Guid.NewGuid().ToString();
                    lstLinkedResources.Add(image);
                }

                html += "<div style=\"display:flex;width:100%;border-top:1px solid gray;margin-top:25px;padding:5px;\">" +
                    "<table style=\"width:50%;\">" +
                    "<tr><th colspan=\"2\" style=\"text-align:left;\">Références " + parametre_InfoCompagnie.Nom.ToLower() + "</th></tr>" +
                    "<tr><td>Référence</td><td>" + transac.Reference.ToString() + "</td></tr><tr><td>Facture</td><td>" + transac.StrFacture + "</td></tr>" +
                    "<tr><td>Livraison / Cueillette</td><td>" + liv.Numero + "</td></tr>" +
                    "<tr><td>Commande Shopify</td><td>" + order.order_number.ToString() + "</td></tr></table></div>" +
                    "<div style=\"display:block;width:100%;border-top:1px solid gray;\"><p style=\"display:inline;font-size:small;\">Si vous avez des questions, veuillez répondre à cet e-mail ou nous contacter à</p><a class=\"simplelink\" style=\"margin-left:5px;font-size:small;\" href=\"mailto:" + courriel + "\" target=\"_blank\">" + courriel + "</a></div> " +
                "<div style=\"display: flex;margin-top:10px;\">" + (image != null ? "<img src=\"cid:" + image.ContentId + "\"/>" : "") + "<p style=\"margin-left:20px;font-size:x-small;\">" + parametre_InfoCompagnie.Nom + "<br />" +
                parametre_InfoCompagnie.Adresse + "<br />" + parametre_InfoCompagnie.Ville + " (" + province.NomAn + ") " + parametre_InfoCompagnie.CodePostal + "<br />" + parametre_InfoCompagnie.GetTelephonePrincipal() + "<br />" + parametre_InfoCompagnie.SiteWeb + "</p></div></div></div> </body> </html>";

                System.Net.Mail.AlternateView alt_view = System.Net.Mail.AlternateView.CreateAlternateViewFromString(html, null, "text/html");

                lstLinkedResources.ForEach(r => alt_view.LinkedResources.Add(r));

                string sujet = "Merci d'avoir magasiné chez " + parametre_InfoCompagnie.Nom.ToLower() + " !";

                Methodes.EnvoyerCourrielAutomatiqueVenteEnLigne(order.email, sujet, html, false, false, false, null, null, true, alt_view);
            }

            /// <summary>
            /// English "order complete" e-mail. Its body matches the delivery e-mail except for the
            /// heading, the section title and the subject.
            /// </summary>
            public void EnvoyerCourrielCompleteAn(Livraisons liv, Transaction transac, ShopifySync.Poco.Order order, Entites.Succursale succ)
            {
                Parametre.InfoCompagnie parametre_InfoCompagnie = new Parametre.InfoCompagnie();
                Parametre.CourrielDefaut parametre_CourrielDefaut = new Parametre.CourrielDefaut();
                Parametre.ParametreEnLigne parametreEnLigne = new Parametre.ParametreEnLigne();

                string courriel = parametre_CourrielDefaut.Courriel;

                // The same contact-address precedence as the other e-mails applies.
                if (!string.IsNullOrWhiteSpace(parametreEnLigne.CourrielRegroupement))
                    courriel = parametreEnLigne.CourrielRegroupement;
                else if (!string.IsNullOrWhiteSpace(Auth.Usager.Courriel))
                    courriel = Auth.Usager.Courriel;

                string html = "<!DOCTYPE html> " +
                    "<html> " +
                    "<head> " +
                    "<style> " +
                    "	.buttonlink " +
                    "	{ " +
                    "	background-color:#585858; color:#fff !important; text-decoration:none; border-radius:5px; font-weight:500; font-size: 16px;    padding: 20px 25px; " +
                    "	}" +
                    " .simplelink {" +
                    "	display:inline; text-decoration:none;font-weight:500;color: darkslateblue;" +
                    "	font-weight: 600;" +
                    "	} " +
                    "	.img-small " +
                    "	{ " +
                    "		width:50px; " +
                    "		height:50px; " +
                    "		border-radius:10px; " +
                    "	} " +
                    "</style> " +
                    "</head> " +
                    "<body style=\"font - family:Segoe UI; color:#585858;\">" +
                    "<div style=\"display:flex;\">" +
                    "<div style=\"margin:auto;\"> " +
                " " +
                "	<p style=\"font-size:xx-large;\">";
                html += parametre_InfoCompagnie.Nom;
                html += "</p> " +
                "	<p style=\"font-size:x-large;\">Thank you for shopping at " + parametre_InfoCompagnie.Nom.ToLower() + " !";
                html += "</p>" +
                "<div style=\"display:block;margin-bottom:50px;\">" +
                "<a href=\"";
                html += order.order_status_url;
                html += "\" target=\"_blank\" class=\"buttonlink\">Show Order</a>" +
                "<p style=\"display:inline;align-items:center;margin-left:10px;\">or</p>" +
                "<a class=\"simplelink\" style=\"margin-left:10px;\" href=\"";
                html += parametreEnLigne.Url;
                html += "\" target=\"_blank\">Visit our store</a>" +
                "</div>";
                html += "<p style=\"margin-block-start:0;font-size:x-large;\">Items included in order</p>";

                List<System.Net.Mail.LinkedResource> lstLinkedResources = new List<System.Net.Mail.LinkedResource>();

                var detailLivraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetDetailLivraisonPourEnvoieCourriel(liv.IdLivraison);

                foreach (var item in detailLivraison)
                {
                    if (!string.IsNullOrWhiteSpace(item.MimeType))
                    {
                        // The text after the slash in the MIME type becomes the temp file
                        // extension.
                        string strExtension = item.MimeType.Split('/')[1];

                        string path = System.IO.Path.GetTempPath() + Guid.NewGuid()
                            + "." + strExtension;

                        System.IO.File.WriteAllBytes(path, item.Image);
                        var img = new System.Net.Mail.LinkedResource(path);

                        img.ContentType = new System.Net.Mime.ContentType(item.MimeType);
                        // This id links the resource to the "cid:" src in the item markup.
                        img.ContentId = Guid.NewGuid().ToString();

                        html += "<div style=\"display:flex;padding-bottom:20px;\"><img class=\"img-small\" src=\"cid:" + img.ContentId + "\" /><p style=\"margin-left:15px;\">" + item.DescriptionAN + " x " + RENSATIX.Methodes.DecimalToString(item.QuantiteLivree) + " " + item.UM + "</p></div>";

                        lstLinkedResources.Add(img);
                    }
                    else
                    {
                        html += "<div style=\"display:flex;padding-bottom:20px;\"><p style=\"margin-left:15px;\">" + item.DescriptionAN + " x " + RENSATIX.Methodes.DecimalToString(item.QuantiteLivree) + " " + item.UM + "</p></div>";
                    }
                }

                var province = Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(succ.IdProvince);

                System.Net.Mail.LinkedResource image = null;

                if (Singleton.GetInstance.SuccursaleActive.LogoCompagnie != null)
                {
                    System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(RENSATIX.Methodes.DeCompressByteArray(Singleton.GetInstance.SuccursaleActive.LogoCompagnie));
                    image = new System.Net.Mail.LinkedResource(memoryStream);
                }
                else if (!string.IsNullOrWhiteSpace(Singleton.GetInstance.SuccursaleActive.LogoPrincipal))
                {
                    image = new System.Net.Mail.LinkedResource(Singleton.GetInstance.SuccursaleActive.LogoPrincipal);
                }

                // The logo is always declared image/jpeg.
                if (image != null)
                {
                    image.ContentType = new System.Net.Mime.ContentType("image/jpeg");
                    image.ContentId = Guid.NewGuid().ToString();
                    lstLinkedResources.Add(image);
                }

                html += "<div style=\"display:flex;width:100%;border-top:1px solid gray;margin-top:25px;padding:5px;\">" +
                    "<table style=\"width:50%;\">" +
                    "<tr><th colspan=\"2\" style=\"text-align:left;\">References " + parametre_InfoCompagnie.Nom.ToLower() + "</th></tr>" +
                    "<tr><td>Reference</td><td>" + transac.Reference.ToString() + "</td></tr><tr><td>Invoice</td><td>" + transac.StrFacture + "</td></tr>" +
                    "<tr><td>Delivery / Pickup</td><td>" + liv.Numero + "</td></tr>" +
                    "<tr><td>Shopify Order</td><td>" + order.order_number.ToString() + "</td></tr></table></div>" +
                    "<div style=\"display:block;width:100%;border-top:1px solid gray;\"><p style=\"display:inline;font-size:small;\">If you have any questions, please reply to this email or contact us at </p><a class=\"simplelink\" style=\"margin-left:5px;font-size:small;\" href=\"mailto:" + courriel + "\" target=\"_blank\">" + courriel + "</a></div> " +
                "<div style=\"display: flex;margin-top:10px;\">" + (image != null ? "<img src=\"cid:" + image.ContentId + "\"/>" : "") + "<p style=\"margin-left:20px;font-size:x-small;\">" + parametre_InfoCompagnie.Nom + "<br />" +
                parametre_InfoCompagnie.Adresse + "<br />" + parametre_InfoCompagnie.Ville + " (" + province.NomAn + ") " + parametre_InfoCompagnie.CodePostal + "<br />" + parametre_InfoCompagnie.GetTelephonePrincipal() + "<br />" + parametre_InfoCompagnie.SiteWeb + "</p></div></div></div> </body> </html>";

                System.Net.Mail.AlternateView alt_view = System.Net.Mail.AlternateView.CreateAlternateViewFromString(html, null, "text/html");

                // Each linked resource must belong to this view so that its cid reference resolves
                // in the html.
                lstLinkedResources.ForEach(r => alt_view.LinkedResources.Add(r));

                string sujet = "Thank you for shopping at " + parametre_InfoCompagnie.Nom.ToLower() + " !";

                Methodes.EnvoyerCourrielAutomatiqueVenteEnLigne(order.email, sujet, html, false, false, false, null, null, true, alt_view);
            }

            /// <summary>
            /// Returns every order in the store, with totals and transactions, by following the
            /// GraphQL cursor until hasNextPage is false. A first page with no next page ends after
            /// a single request.
            /// </summary>
            public List<ShopifySync.Poco.GraphQL.Orders.Node> GetLstPaiementsRegroupement()
            {
                var sync = new ShopifySync.Synchronisation(Util.GetConnectionString(), Util.IdClientRensatix);

                var parametre = sync.GetParametreEnLigne();
                var client = sync.BuildHttpClientGraphQL(parametre);

                ShopifySync.Synchronisation.RootObjectGraphQL root = null;

                string query = "{ orders(first:150) { nodes { id legacyResourceId name createdAt totalPriceSet { presentmentMoney { amount } } netPaymentSet { presentmentMoney { amount } } transactions { id amountSet { presentmentMoney { amount } } createdAt kind status gateway } } pageInfo { endCursor hasNextPage } } }";

                List<ShopifySync.Poco.GraphQL.Orders.Node> returnValue = new List<ShopifySync.Poco.GraphQL.Orders.Node>();

                do
                {
                    // Pages are fetched one at a time and blocked on with .Result, so orders
                    // arrive in the order Shopify returns them, at most 150 per request.
                    var resp = sync.GraphClientSendAsync(client, query); 
                    
                    root = resp.Content.ReadAsAsync<ShopifySync.Synchronisation.RootObjectGraphQL>().Result;

                    returnValue.AddRange(root.data.orders.nodes);
                    // The next query repeats the same field selection but starts after this page's
                    // endCursor. The loop condition reads hasNextPage from the same root, so the
                    // cursor and the stop test always come from one response.
                    query = "{ orders(first:150, after:\"" + root.data.orders.pageInfo.endCursor +"\") { nodes { id legacyResourceId name createdAt totalPriceSet { presentmentMoney { amount } } netPaymentSet { presentmentMoney { amount } } transactions { id amountSet { presentmentMoney { amount } } createdAt kind status gateway } } pageInfo { endCursor hasNextPage } } }";

                    // Shopify reports query cost in the response extensions. When what remains
                    // after this query (currentlyAvailable minus actualQueryCost) would not cover
                    // another request of the same requested cost, the loop pauses before fetching
                    // the next page.
                    if (root.extensions.cost.throttleStatus.currentlyAvailable - root.extensions.cost.actualQueryCost <= root.extensions.cost.requestedQueryCost)
                    {
                        // The wait is the point deficit divided by 50 and truncated to whole
                        // seconds. For example, requested 500, available 600 and actual 300 leave
                        // 300; the deficit is 200, and 200 / 50 gives a 4 second sleep. A deficit
                        // under 50 gives 0 and no wait.
                        int jobRetardement = (int)((root.extensions.cost.requestedQueryCost - (root.extensions.cost.throttleStatus.currentlyAvailable - root.extensions.cost.actualQueryCost)) / 50);
                        System.Threading.Thread.Sleep(jobRetardement * 1000);
                    }

                }
                while (root.data.orders.pageInfo.hasNextPage);


                return returnValue;
            }

            /// <summary>
            /// Picks the grouping merchant whose postal code is closest by driving distance to the
            /// destination postal code. Returns the merchant and its distance in whole kilometres,
            /// or null when no merchant produced a usable distance.
            /// </summary>
            public KeyValuePair<Comptabilite.Client.Regroupement.Succursale, int>? IdentifierMarchand(string destination_codePostal)
            {
                // The destination is normalised before it goes into the query string. For example,
                // " h2x 1y4 " becomes "H2X1Y4".
                destination_codePostal = destination_codePostal.Trim().Replace(" ", "").ToUpper();

                GetDatabase.Client db = new GetDatabase.Client();

                var lstMarchands = db.GetLstRegroupementSuccursaleJoinClientSRegroupement();

                var httpHandler = new System.Net.Http.HttpClientHandler()
                {
                    Proxy = null,
                    UseProxy = false
                };
                var client = new System.Net.Http.HttpClient(httpHandler);
                client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                client.BaseAddress = new Uri("https://maps.googleapis.com/maps/api/distancematrix/");

                Dictionary<Comptabilite.Client.Regroupement.Succursale, int> dico = new Dictionary<Comptabilite.Client.Regroupement.Succursale, int>();

                foreach (var marchand in lstMarchands)
                {
                    // One Distance Matrix request is sent per merchant, in sequence, with the
                    // merchant as origin and the customer as destination. The number of calls
                    // grows with the number of merchants.
                    var request = client.GetAsync("json?origins=" + marchand.CodePostal + "&destinations=" + destination_codePostal + "&units=metric&key=YOUR_GOOGLE_MAPS_API_KEY").Result;

                    var respMarchands = request.Content.ReadAsAsync<GoogleResponse>().Result;

                    // A merchant is left out when the response is missing, has a non-OK status, or
                    // has no row or element. It then cannot be chosen.
                    if (respMarchands != null && respMarchands.status == "OK" && respMarchands.rows.Length > 0 && respMarchands.rows[0].elements.Length > 0)
                    {
                        var value = respMarchands.rows[0].elements[0].distance.value;
                        
                        // The value is divided as an integer, so metres become kilometres
                        // truncated toward zero. For example, 12750 m gives 12, and anything under
                        // 1000 m gives 0.
                        var distance = value / 1000;

                        // Add throws if the same merchant instance appears twice in the list, so
                        // each merchant must occur once.
                        dico.Add(marchand, distance);
                    }
                    
                }

                KeyValuePair<Comptabilite.Client.Regroupement.Succursale, int>? OrderByDescending = null;

                try
                {
                    // The smallest distance wins. OrderBy is stable, so on a tie the merchant
                    // added first, in list order, is kept. An empty dictionary makes First throw,
                    // which is caught below and turns into a null result.
                    OrderByDescending = dico.OrderBy(d => d.Value).First();
                }
                catch(Exception ex)
                {
                    OrderByDescending = null;
                }

                return OrderByDescending;
            }

            /// <summary>
            /// Reads every e-commerce order row with no filter. Fields are read by column position,
            /// so the result depends on the column order of the table.
            /// </summary>
            public List<Comptabilite.Client.Regroupement.CommandeECommerce> GetLstCommandeECommerce()
            {
                using (Connexion oConn = new Connexion())
                {
                    var oComm = oConn.MySqlCommande;

                    oComm.CommandText = "select * from client_s_regroupement_commande_ecomm;";
                    oComm.Connection.Open();

                    var reader = oComm.ExecuteReader();

                    List<Comptabilite.Client.Regroupement.CommandeECommerce> returnValue = new List<Comptabilite.Client.Regroupement.CommandeECommerce>();

                    while (reader.Read())
                    {
                        var commande = new Comptabilite.Client.Regroupement.CommandeECommerce();
                        commande.ShopifyId = reader.GetInt64(0);
                        commande.IdMarchand = reader.GetInt32(1);
                        // Flags stored as small integers become booleans: zero is false and any
                        // other value is true.
                        commande.MarchandNotifie = Convert.ToBoolean(reader.GetInt16(2));
                        commande.BonVenteGenere = Convert.ToBoolean(reader.GetInt16(3));
                        // Column 4 is not read. A null delivery date leaves DateLivraison at its
                        // default value.
                        if(!reader.IsDBNull(5))
                        commande.DateLivraison = reader.GetDateTime(5);

                        returnValue.Add(commande);
                    }
                    oComm.Connection.Close();
                    return returnValue;
                }
            }

            /// <summary>
            /// Returns the active online managers of one merchant. Only rows with actif = 1 and the
            /// EnLigne type are kept.
            /// </summary>
            public List<Comptabilite.Client.Regroupement.Responsable> GetLstResponsableEnLigneDuMarchand(int idMarchand)
            {
                using (Connexion oConn = new Connexion())
                {
                    var oComm = oConn.MySqlCommande;

                    // The values are passed as parameters rather than concatenated into the SQL
                    // text.
                    oComm.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idMarchand;
                    oComm.Parameters.Add("@type",  MySqlConnector.MySqlDbType.Int16).Value = (int)Comptabilite.Client.Regroupement.Responsable.Type.commandeEnLigne;

                    oComm.CommandText = "select * from client_s_regroupement_responsable where idclient = @id and actif = 1 and type = @type;";
                    oComm.Connection.Open();

                    var reader = oComm.ExecuteReader();

                    List<Comptabilite.Client.Regroupement.Responsable> returnValue = new List<Comptabilite.Client.Regroupement.Responsable>();

                    while (reader.Read())
                    {
                        var responsable = new Comptabilite.Client.Regroupement.Responsable();

                        responsable.IdClient = reader.GetInt32(0);
                        responsable.IdUsager = reader.GetInt32(1);
                        responsable.Nom = reader.GetString(2);
                        // A null e-mail leaves Courriel unset, so callers must expect managers
                        // without an address.
                        if(!reader.IsDBNull(3))
                        responsable.Courriel = reader.GetString(3);
                        responsable.Actif = Convert.ToBoolean(reader.GetInt16(4));
                        responsable.TypeDeResponsable = (Comptabilite.Client.Regroupement.Responsable.Type)reader.GetInt16(5);

                        returnValue.Add(responsable);
                    }
                    oComm.Connection.Close();
                    // The parameters are cleared after use because the command object comes from
                    // the connection wrapper.
                    oComm.Parameters.Clear();
                    return returnValue;
                }
            }

            /// <summary>
            /// Builds a client for the sync service that connects directly, without a proxy, asks
            /// for JSON and sends the access-token header on every request.
            /// </summary>
            public System.Net.Http.HttpClient BuildHttpClientPourRensatixAPI()
            {
                var httpHandler = new System.Net.Http.HttpClientHandler()
                {
                    Proxy = null,
                    UseProxy = false
                };

                var client = new System.Net.Http.HttpClient(httpHandler);

                client.BaseAddress = new Uri("https://shopify-sync.example");
                client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                client.DefaultRequestHeaders.Add("X-Access-Token", "YOUR_ACCESS_TOKEN");

                return client;
            }

            public partial class GoogleResponse
            {
                public string[] destination_addresses { get; set; }
                public string[] origin_addresses { get; set; }
            }
        }
    }
}
