/*
 * Lays out a service call on PDF pages with Syncfusion: a header with the company logo and contact
 * block, the call number, dates, suppliers, client and delivery addresses, representative and
 * costs; a body with description and follow-up boxes whose text can run over several pages; and a
 * footer with the print time and signature lines. Values come from the passed service call, from
 * lookups through the application singleton's database accessors, and from Langue for localized
 * labels. The body method keeps its place in the two long texts through ref character counters and
 * reports overflow in the hasMorePage member, so calling it again with the same counters continues
 * the text. Header and footer are drawn at fixed page coordinates.
 */
using System;
using System.Drawing;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;


namespace RENSATIX.PDF
{
    partial class ImpTransac
    {

        /////////////////////////////  Entête   //////////////////////////////////////

        private void EnteteAppelService(PdfPage page, Entites.AppelService aService)
        {

            // All drawing goes straight to this page's graphics at absolute coordinates measured
            // from the top-left corner, so every block below is placed by hand rather than flowed.
            PdfGraphics graph = page.Graphics;

            PdfStandardFont titre = new PdfStandardFont(PdfFontFamily.Helvetica, 10);
            PdfSolidBrush noir = new PdfSolidBrush(Color.Black);

            int largTexte = 0;
            string info = "";

            // Running y cursor: each printed row adds one font height to it, and it is reset to
            // fixed values where a new block or column must line up with another.
            float vertical = 20;

            string logo = Entites.Singleton.GetInstance.SuccursaleActive.LogoPrincipal;

            Entites.Parametre.InfoCompagnie infocompagnie=new Entites.Parametre.InfoCompagnie();

            // Info de l'employeur
            string nom = infocompagnie.Nom;
            string adresse = infocompagnie.GetAdresse();
            string web = infocompagnie.SiteWeb;
            string couriel = infocompagnie.Courriel;
            string phone = infocompagnie.GetTelephonePrincipal();

            PdfImage logoImage;
            bool logoHorJux = false;

            // The branch's stored logo is compressed bytes: it is decompressed, turned into a
            // Bitmap by ImageConverter and wrapped as a PdfImage. If there is no stored logo, or
            // any step throws, the built-in resource logo is used instead, so the header always
            // has an image.
            try
            {
                if (Entites.Singleton.GetInstance.SuccursaleActive.LogoCompagnie!=null) 
                    logoImage = PdfImage.FromImage((Image)(Bitmap)new ImageConverter().ConvertFrom(Methodes.DeCompressByteArray(Entites.Singleton.GetInstance.SuccursaleActive.LogoCompagnie)));
                else
                {
                    logoImage = PdfImage.FromImage(((Image)Properties.Resources.LogoRensatix));
                }
                
            }
            catch { logoImage = PdfImage.FromImage(((Image)Properties.Resources.LogoRensatix)); }


            //Logo
            graph.DrawImage(logoImage, 10, 10, 200, 100);

            // The company block sits right of the 200-wide logo, starting at x=220, one row per
            // value.
            graph.DrawString(nom, titre, noir, new RectangleF(220, (int)vertical, 340, titre.Height)); vertical = vertical + titre.Height;

            // The address box is two font heights tall and only 200 wide, so a long address can
            // wrap onto a second line; the cursor skips both rows.
            graph.DrawString(adresse, titre, noir, new RectangleF(220, (int)vertical, 200, titre.Height*2)); vertical = vertical + titre.Height*2;

            graph.DrawString(phone, titre, noir, new RectangleF(220, (int)vertical, 340, titre.Height)); vertical = vertical + titre.Height;
            graph.DrawString(web, titre, noir, new RectangleF(220, (int)vertical, 340, titre.Height)); vertical = vertical + titre.Height;
            // After the last contact line the cursor goes back to 20 so the document title on the
            // right starts level with the company name.
            graph.DrawString(couriel, titre, noir, new RectangleF(220, (int)vertical, 340, titre.Height)); vertical = 20;

            info = Langue.GetChaine("AppelDeService").ToUpper();
            largTexte = largeurTexte(info, titre, graph);
            
            // Centers the title on x=800 by moving it left by half its measured width; for a
            // 120-wide title the box spans 740 to 860. largTexte is an int, so an odd width loses
            // half a point.
            graph.DrawString(info, titre, noir, new RectangleF(800 - largTexte / 2, (int)vertical, largTexte, titre.Height));  vertical = vertical + titre.Height;

            info = aService.numero.ToString();
            largTexte = largeurTexte(info, titre, graph);
            // The call number is centered the same way, but on x=835, one row below the title.
            graph.DrawString(info, titre, noir, new RectangleF(835 - largTexte / 2, (int)vertical, largTexte, titre.Height));  vertical = vertical + titre.Height;

            vertical = vertical + titre.Height+ titre.Height;

            info = "";

            vertical = vertical + titre.Height;

            // The cursor is pinned to 116, just below the logo, which ends at y=110 (drawn at 10
            // with height 100), and a full-width rule is drawn there.
            vertical = 116;
            PdfPen trait = new PdfPen(Color.Black);
            graph.DrawLine(trait, 0, vertical, page.Size.Width, vertical); vertical = vertical + 8;

            // The call type is stored as an id and turned into its display value by the type
            // lookup; it is printed in the right column of the first row.
            info = Entites.Singleton.GetInstance.GetDatabase.GetTypeEntite.GetValeurParId(aService.typeAppel);
            largTexte = largeurTexte(Langue.GetChaine("DateOuverture"), titre, graph);
            // Rows from here use two label/value pairs: labels at x=25 and 325, values at x=175
            // and 450, each box sized to the measured text width.
            graph.DrawString(Langue.GetChaine("DateOuverture"), titre, noir, new RectangleF(25, (int)vertical, largTexte, titre.Height));
            largTexte = largeurTexte(aService.dateOuverture.ToLongDateString(), titre, graph);
            graph.DrawString(aService.dateOuverture.ToLongDateString(), titre, noir, new RectangleF(175, (int)vertical, largTexte, titre.Height));

            largTexte = largeurTexte(Langue.GetChaine("TypeAppel"), titre, graph);
            graph.DrawString(Langue.GetChaine("TypeAppel"), titre, noir, new RectangleF(325, (int)vertical, largTexte, titre.Height));
            largTexte = largeurTexte(info, titre, graph);
            graph.DrawString(info, titre, noir, new RectangleF(450, (int)vertical, largTexte, titre.Height));
            vertical = vertical + titre.Height;

            // The service supplier is found by id; its display name is preferred and its plain
            // name is used when the display name is blank or whitespace. With no supplier found
            // the value is empty.
            Comptabilite.Fournisseur fourni = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(aService.fournisseurService, false);
            if (fourni != null)
                info = !string.IsNullOrWhiteSpace(fourni.NomAffichage) ? fourni.NomAffichage : fourni.Nom;
            else info = "";

            largTexte = largeurTexte(Langue.GetChaine("DateFermeture"), titre, graph);
            graph.DrawString(Langue.GetChaine("DateFermeture"), titre, noir, new RectangleF(25, (int)vertical, largTexte, titre.Height));
            // A closing date equal to year 1, January 1 (the DateTime default) counts as not
            // closed, so the value cell is left blank and only the label prints.
            if (aService.dateFermeture!=new DateTime(1,1,1))
            {
                largTexte = largeurTexte(aService.dateFermeture.ToLongDateString(), titre, graph);
                graph.DrawString(aService.dateFermeture.ToLongDateString(), titre, noir, new RectangleF(175, (int)vertical, largTexte, titre.Height));
            }
            
            largTexte = largeurTexte(Langue.GetChaine("FournisseurDeService"), titre, graph);
            graph.DrawString(Langue.GetChaine("FournisseurDeService"), titre, noir, new RectangleF(325, (int)vertical, largTexte, titre.Height));
            largTexte = largeurTexte(info, titre, graph);
            if (info != null)
                graph.DrawString(info, titre, noir, new RectangleF(450, (int)vertical, largTexte, titre.Height));
            vertical = vertical + titre.Height;
            // A second full-width rule closes the dates/suppliers band; the cursor moves 8 points
            // down for the client headings.
            graph.DrawLine(trait, 0, vertical, page.Size.Width, vertical); vertical = vertical + 8;

            // Client
            largTexte = largeurTexte(Langue.GetChaine("Client").ToUpper(), titre, graph);
            graph.DrawString(Langue.GetChaine("Client").ToUpper(), titre, noir, new RectangleF(25, (int)vertical, largTexte, titre.Height));
            largTexte = largeurTexte(Langue.GetChaine("LivraisonNomAdresse").ToUpper(), titre, graph);
            graph.DrawString(Langue.GetChaine("LivraisonNomAdresse").ToUpper(), titre, noir, new RectangleF(325, (int)vertical, largTexte, titre.Height));
            vertical = vertical + titre.Height;

            // The client is looked up by its number. The name is trimmed so a missing first name
            // leaves no leading space, and an unknown client gives an empty string.
            Comptabilite.Client client = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(aService.client);
            if (client != null)
                info = (client.Prenom + " " + client.Nom).Trim();
            else info = "";
            string telClient = info.TrimStart(' ');

            // Client adresse
            vertical = 180;
            // The client address block prints only when a client with a non-blank name was found;
            // this also keeps client from being read when the lookup returned null. It prints the
            // client number, street, and city with postal code, then adds a blank row.
            if (info != "")
            {
                telClient = telClient + " (" + aService.client + ")";
                largTexte = largeurTexte(aService.client, titre, graph);
                graph.DrawString(aService.client, titre, noir, new RectangleF(35, (int)vertical, largTexte, titre.Height)); vertical = vertical + titre.Height;
                largTexte = largeurTexte(client.Adresse, titre, graph);
                graph.DrawString(client.Adresse, titre, noir, new RectangleF(35, (int)vertical, largTexte, titre.Height)); vertical = vertical + titre.Height;
                largTexte = largeurTexte(client.Ville + " " + client.CodePostal, titre, graph);
                graph.DrawString(client.Ville + " " + client.CodePostal, titre, noir, new RectangleF(35, (int)vertical, largTexte, titre.Height)); vertical = vertical + titre.Height;
                vertical = vertical + titre.Height;
            }

            // Client adresse de livraison
            if (aService.livraisonNom != "" || aService.livraisonAdresse1 != "" || aService.livraisonAdresse2 != "" || aService.livraisonAdresse3 != "")
            {
                // The delivery column restarts at 180 so it sits beside the client column. Both
                // blocks leave the cursor at 180 plus four rows, so the rule below lands under
                // whichever column was printed; with neither block it is drawn at 180.
                vertical = 180;
                largTexte = largeurTexte(aService.livraisonNom, titre, graph);
                graph.DrawString(aService.livraisonNom, titre, noir, new RectangleF(335, (int)vertical, largTexte, titre.Height)); vertical = vertical + titre.Height;
                largTexte = largeurTexte(aService.livraisonAdresse1, titre, graph);
                graph.DrawString(aService.livraisonAdresse1, titre, noir, new RectangleF(335, (int)vertical, largTexte, titre.Height)); vertical = vertical + titre.Height;
                largTexte = largeurTexte(aService.livraisonAdresse2, titre, graph);
                graph.DrawString(aService.livraisonAdresse2, titre, noir, new RectangleF(335, (int)vertical, largTexte, titre.Height)); vertical = vertical + titre.Height;
                largTexte = largeurTexte(aService.livraisonAdresse3, titre, graph);
                graph.DrawString(aService.livraisonAdresse3, titre, noir, new RectangleF(335, (int)vertical, largTexte, titre.Height)); vertical = vertical + titre.Height;
            }

            graph.DrawLine(trait, 0, vertical, page.Size.Width, vertical); 

            // Usager
            Entites.Usager usager = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(aService.representant, null, null, true);
            if (usager != null)
                info = (usager.Prenom + " " + usager.Nom).Trim();
            else info = "";

            // The lower band restarts at the fixed y=252 for its left column: representative,
            // invoice reference and claim number, a blank row, then the cost lines.
            vertical = 252;
            largTexte = largeurTexte(Langue.GetChaine("Representant"), titre, graph);
            graph.DrawString(Langue.GetChaine("Representant"), titre, noir, new RectangleF(25, (int)vertical, largTexte, titre.Height));
            largTexte = largeurTexte(info, titre, graph);
            graph.DrawString(info, titre, noir, new RectangleF(175, (int)vertical, largTexte, titre.Height));
            vertical = vertical + titre.Height;
            largTexte = largeurTexte(Langue.GetChaine("Facture"), titre, graph);
            graph.DrawString(Langue.GetChaine("Facture"), titre, noir, new RectangleF(25, (int)vertical, largTexte, titre.Height));
            largTexte = largeurTexte(aService.reference.ToString(), titre, graph);
            graph.DrawString(aService.reference.ToString(), titre, noir, new RectangleF(175, (int)vertical, largTexte, titre.Height));
            vertical = vertical + titre.Height;
            largTexte = largeurTexte(Langue.GetChaine("NumeroReclamation"), titre, graph);
            graph.DrawString(Langue.GetChaine("NumeroReclamation"), titre, noir, new RectangleF(25, (int)vertical, largTexte, titre.Height));
            largTexte = largeurTexte(aService.reclamation, titre, graph);
            graph.DrawString(aService.reclamation, titre, noir, new RectangleF(175, (int)vertical, largTexte, titre.Height)); vertical= vertical + titre.Height;
            vertical = vertical + titre.Height;

            largTexte = largeurTexte(Langue.GetChaine("CoutMateriel"), titre, graph);
            graph.DrawString(Langue.GetChaine("CoutMateriel"), titre, noir, new RectangleF(25, (int)vertical, largTexte, titre.Height));
            // Amounts use the "C" format, so the currency symbol and separators follow the current
            // culture.
            largTexte = largeurTexte(aService.coutMateriel.ToString("C"), titre, graph);
            graph.DrawString(aService.coutMateriel.ToString("C"), titre, noir, new RectangleF(175, (int)vertical, largTexte, titre.Height)); vertical = vertical + titre.Height;
            // The labor label is chosen by a language test with two literal strings, not looked up
            // through Langue like the other labels.
            if (Langue.IsAnglais())
            {
                largTexte = largeurTexte("Labor", titre, graph);
                graph.DrawString("Labor", titre, noir, new RectangleF(25, (int)vertical, largTexte, titre.Height));
            }
            else
            {
                largTexte = largeurTexte("Main d'oeuvre", titre, graph);
                graph.DrawString("Main d'oeuvre", titre, noir, new RectangleF(25, (int)vertical, largTexte, titre.Height));
            }
            
            largTexte = largeurTexte(aService.coutMO.ToString("C"), titre, graph);
            graph.DrawString(aService.coutMO.ToString("C"), titre, noir, new RectangleF(175, (int)vertical, largTexte, titre.Height)); vertical = vertical + titre.Height;
            largTexte = largeurTexte("Total", titre, graph);
            graph.DrawString("Total", titre, noir, new RectangleF(25, (int)vertical, largTexte, titre.Height));
            // The total is computed on the spot as material plus labor; with 120.00 material and
            // 80.00 labor it prints 200.00 in the current currency format.
            largTexte = largeurTexte((aService.coutMateriel+aService.coutMO).ToString("C"), titre, graph);
            graph.DrawString((aService.coutMateriel + aService.coutMO).ToString("C"), titre, noir, new RectangleF(175, (int)vertical, largTexte, titre.Height));

            // The labor supplier is looked up by number, not by id as the service supplier above,
            // and only its plain name is shown.
            Comptabilite.Fournisseur fourniMO = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(aService.fournisseur);
            if (fourniMO != null) info = fourniMO.Nom;
            else info = "";

            // The right column of the lower band also restarts at 252 so it lines up with the
            // representative row.
            vertical = 252;
            largTexte = largeurTexte(Langue.GetChaine("DateRemiseFS"), titre, graph);
            graph.DrawString(Langue.GetChaine("DateRemiseFS"), titre, noir, new RectangleF(325, (int)vertical, largTexte, titre.Height));
            vertical = vertical + titre.Height;
            // As with the closing date, a year-1 default means no handover date, and the row under
            // the label stays empty.
            if (aService.dateRemiseFournisseur!=new DateTime(1, 1, 1))
            {
                largTexte = largeurTexte(aService.dateRemiseFournisseur.ToLongDateString(), titre, graph);
                graph.DrawString(aService.dateRemiseFournisseur.ToLongDateString(), titre, noir, new RectangleF(325, (int)vertical, largTexte, titre.Height));
            }
            
            // Two rows are skipped so the supplier line starts one blank row below the date value.
            vertical = vertical + titre.Height+ titre.Height;
            largTexte = largeurTexte(Langue.GetChaine("Fournisseur"), titre, graph);
            graph.DrawString(Langue.GetChaine("Fournisseur"), titre, noir, new RectangleF(325, (int)vertical, largTexte, titre.Height));
            largTexte = largeurTexte(info, titre, graph);
            graph.DrawString(info, titre, noir, new RectangleF(450, (int)vertical, largTexte, titre.Height));
            vertical = vertical + titre.Height;
            largTexte = largeurTexte(Langue.GetChaine("NumeroReclamation"), titre, graph);
            graph.DrawString(Langue.GetChaine("NumeroReclamation"), titre, noir, new RectangleF(325, (int)vertical, largTexte, titre.Height));
            largTexte = largeurTexte(aService.reclamation, titre, graph);
            graph.DrawString(aService.reclamation, titre, noir, new RectangleF(450, (int)vertical, largTexte, titre.Height));
            vertical = vertical + titre.Height + titre.Height;
        }

        /// <summary>
        /// Draws the description box (y 340 to 440) and the follow-up box (440 to 740) and fills
        /// each with as much of its text as fits, starting from the offset in its ref counter. When
        /// the rest fits it is drawn and the counter moves past it; when it does not, the text is
        /// cut at the last space in the part that fits, that part is drawn, the counter advances by
        /// its length and hasMorePage is set. Both description and suivi must be non-null, as their
        /// Length is read.
        /// </summary>
        private void DetailAppelService2(PdfPage page, Entites.AppelService aService, ref int description_caracters_fitted, ref int suivi_caracters_fitted)
        {

            PdfGraphics graph = page.Graphics;
            // The body uses an 8-point font, smaller than the 10-point header, to fit more text in
            // the boxes.
            PdfStandardFont petit_texte = new PdfStandardFont(PdfFontFamily.Helvetica, 8);
            PdfSolidBrush noir = new PdfSolidBrush(Color.Black);
            PdfPen trait = new PdfPen(Color.Black);

            // Déscription
            graph.DrawRectangle(trait, 10, 340, page.Size.Width - 20, 100);
            graph.DrawRectangle(trait, 10, 440, page.Size.Width - 20, 300);
            graph.DrawString(Langue.GetChaine("DescriptionAppel").ToUpper(), petit_texte, noir, new RectangleF(15, 345, 200, petit_texte.Height));
            graph.DrawString(Langue.GetChaine("SuiviAppel").ToUpper(), petit_texte, noir, new RectangleF(15, 445, 200, petit_texte.Height));

            // Cleared here and set to true if either text still has characters left after this
            // page, so one overflowing field is enough to ask for another page.
            hasMorePage = false;

            // The text areas sit inside their boxes below the headings: 70 high in the 100-high
            // description box, 270 high in the 300-high follow-up box.
            RectangleF textArea = new RectangleF(15, 360, page.Size.Width - 20, 70);
            RectangleF textAreaSuivi = new RectangleF(15, 460, page.Size.Width - 20, 270);

            int charactersFitted = 0;
            int linesFilled = 0;

            // A field whose counter has already reached its length is skipped, leaving its box
            // empty on later pages.
            if (description_caracters_fitted < aService.description.Length)
            {
                string texteDescription = aService.description.Substring(description_caracters_fitted);
                // MeasureString reports how many characters of the remaining text fit the area,
                // which is used to decide whether the text has to be cut.
                petit_texte.MeasureString(texteDescription, textArea.Size, new PdfStringFormat(), out charactersFitted, out linesFilled);

                if ((description_caracters_fitted + charactersFitted) < aService.description.Length)
                {
                    // Example: a 500-character description starting at 0 where 320 characters fit,
                    // with the last space at index 310. The drawn text is 310 characters and the
                    // counter becomes 310, so the next call resumes at that space.
                    texteDescription = aService.description.Substring(description_caracters_fitted, charactersFitted);
                    // The cut depends on a space in the fitted part; if it has none, the whole
                    // fitted part is kept.
                    if (texteDescription.LastIndexOf(" ") > 0) texteDescription = texteDescription.Substring(0, texteDescription.LastIndexOf(" "));
                    graph.DrawString(texteDescription, petit_texte, noir, textArea);
                    description_caracters_fitted = description_caracters_fitted + texteDescription.Length;
                    hasMorePage = true;
                }
                else
                {
                    graph.DrawString(texteDescription, petit_texte, noir, textArea);
                    // The rest fits, so the counter advances by the measured count and the field
                    // is finished for later calls.
                    description_caracters_fitted = description_caracters_fitted + charactersFitted;
                }
            }

            charactersFitted = 0;
            linesFilled = 0;

            // The follow-up text is paged the same way with its own counter, independently of the
            // description, so the two fields can end on different pages.
            if (suivi_caracters_fitted < aService.suivi.Length)
            {
                string texteSuivi = aService.suivi.Substring(suivi_caracters_fitted);
                petit_texte.MeasureString(texteSuivi, textAreaSuivi.Size, new PdfStringFormat(), out charactersFitted, out linesFilled);

                if ((suivi_caracters_fitted + charactersFitted) < aService.suivi.Length)
                {
                    texteSuivi = aService.suivi.Substring(suivi_caracters_fitted, charactersFitted);
                    // The same word-boundary cut as for the description: a space at index 0, or no
                    // space at all, leaves the fitted part whole.
                    if (texteSuivi.LastIndexOf(" ") > 0) texteSuivi = texteSuivi.Substring(0, texteSuivi.LastIndexOf(" "));
                    graph.DrawString(texteSuivi, petit_texte, noir, textAreaSuivi);
                    suivi_caracters_fitted = suivi_caracters_fitted + texteSuivi.Length;
                    hasMorePage = true;
                }
                else
                {
                    graph.DrawString(texteSuivi, petit_texte, noir, textAreaSuivi);
                    suivi_caracters_fitted = suivi_caracters_fitted + charactersFitted;
                }
            }
        }


        /// <summary>
        /// Draws the footer: a graded rectangle from rectangleGradue, the print date and time at
        /// the bottom left, two signature lines at y=760 (250 to 400 and 450 to 550) with their
        /// labels just below, and a small product line at y=768.
        /// </summary>
        private void Pied(PdfPage page)
        {

            PdfGraphics graph = page.Graphics;

            PdfStandardFont titre = new PdfStandardFont(PdfFontFamily.Helvetica, 8);
            PdfSolidBrush noir = new PdfSolidBrush(Color.Black);
            PdfPen trait = new PdfPen(Color.Black);

            rectangleGradue(page, 210, 255, 740, 45);

            int largTexte = 0;

            // The timestamp combines today's long date with the current short time, joined by a
            // fixed French " à " regardless of the active language; the localized "printed on"
            // label is placed in front of it.
            string date = DateTime.Today.Date.ToLongDateString() + " à " + DateTime.Now.ToShortTimeString();
            graph.DrawString(Langue.GetChaine("ImprimeLe") + date, titre, noir, new RectangleF(10, 750, 190, titre.Height));
            graph.DrawLine(trait, 250, 760, 400, 760);
            graph.DrawLine(trait, 450, 760, 550, 760);

            largTexte = largeurTexte(Langue.GetChaine("Signature").ToUpper(), titre, graph);
            // The signature label is placed left of the first line's right end by a fifth of its
            // width; a 50-wide label starts at x=390.
            graph.DrawString(Langue.GetChaine("Signature").ToUpper(),
                titre, noir, new RectangleF(400 - largTexte / 5, 762, largTexte, titre.Height));

            largTexte = largeurTexte("DATE", titre, graph);
            // The DATE label is offset by a tenth of its width from the second line's right end; a
            // 30-wide label starts at x=547.
            graph.DrawString("DATE", titre, noir, new RectangleF(550 - largTexte / 10, 762, largTexte, titre.Height));

            #region version
            /////////////////////////   Version  //////////////////////

            PdfStandardFont police_version = new PdfStandardFont(PdfFontFamily.Helvetica, 5);
            largTexte = largeurTexte("Produit par le progiciel Rensatix - Gestion de couvre-planchers; www.progiciel.example", titre, graph);

            graph.DrawString("Produit par le progiciel Rensatix - Gestion de couvre-planchers; www.progiciel.example",
                police_version,
                noir,
                new RectangleF(10,
                768,
                largTexte,
                police_version.Height)
                );

            #endregion
        }
    }
}
