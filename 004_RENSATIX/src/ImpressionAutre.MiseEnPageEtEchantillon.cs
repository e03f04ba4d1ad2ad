/*
 * Draws the shared page furniture and the sample-loan slip for this print document. It covers a
 * landscape header and footer, a portrait footer with a graded grey band, text-measuring helpers,
 * a font loader, and the header and detail sections for one sample. EnteteLandscape sets leCentre,
 * largeur and basDePage, and PiedDePageLandscape then reads and advances basDePage, so the
 * landscape header has to run before its footer on each page. The sample header and detail both
 * take the sample number and pull their data from the active branch, the Singleton database and
 * Echantillons, with the detail starting at a fixed y of 170 below the header block. The footers
 * read typeObjet, dernierePage and PageIndex to choose what to print.
 */
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using static RENSATIX.Entites.Transaction;
using ModePaiement = RENSATIX.Comptabilite.ModePaiement;
using Province = RENSATIX.Comptabilite.Province;

namespace RENSATIX
{
    public partial class ImpressionAutre : PrintDocument
    {
        /// <summary>
        /// Draws the landscape header: a framed band across the top with grey lines offset below
        /// and to its right, a grey bar beside three lines (company, print date, page number), and,
        /// for profitability prints only, a centred title plus a transaction block on the right. It
        /// also sets leCentre, largeur and basDePage for the page, which the landscape footer
        /// relies on.
        /// </summary>
        private void EnteteLandscape(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font fontCou = new Font("Times New Roman", 9);
            Font fontGras = new Font("Times New Roman", 9, FontStyle.Bold);
            SolidBrush remplissage = new SolidBrush(Color.Black);
            SolidBrush remplissageLigne = new SolidBrush(Color.LightGray);

            Pen pinceau = new Pen(Color.Black);
            Pen pinceauLigne = new Pen(Color.LightGray, 5);
            float debut = 10;
            int tailleTexte;

            // Height of the gradient title band at the bottom of the header: 30 pixels plus one
            // line of the 9-point font.
            int hauteurCouverture = 30 + fontCou.Height;

            // leCentre is half of largeur (525 of 1050), so titles centred on it sit in the middle
            // of the landscape drawing width.
            leCentre = 525;
            largeur = 1050;

            // basDePage is where the footer band begins; PiedDePageLandscape adds one more line of
            // its own 7-point font before drawing.
            basDePage = 750 + fontCou.Height;

            // en-tête principal
            g.DrawLine(pinceau, 10, (int)debut, largeur, (int)debut);
            // The 5-pixel light grey lines run a few pixels below the bottom edge and right of the
            // right edge of the black frame, giving it a shadowed look.
            g.DrawLine(pinceauLigne, 12, (int)debut + 33, largeur, (int)debut + 33);
            g.DrawLine(pinceau, 10, (int)debut + 30, largeur, (int)debut + 30);
            g.DrawLine(pinceau, 10, (int)debut, 10, (int)debut + 30);
            g.DrawLine(pinceauLigne, largeur + 2, (int)debut + 3, largeur + 2, (int)debut + 36);
            g.DrawLine(pinceau, largeur, (int)debut, largeur, (int)debut + 30);
            // The grey bar at x 10 is as tall as the three text lines plus 20 pixels; the text
            // itself starts just right of it at x 16.
            g.FillRectangle(remplissageLigne, new Rectangle(10, 55, 6, fontCou.Height * 3 + 20));

            g.DrawString("RENSATIX INC.", fontCou, remplissage, new Rectangle(16, 52, 180, fontCou.Height));
            g.DrawString("IMPRIMÉ LE " + DateTime.Now.ToLongDateString().ToUpper(), fontCou, remplissage, new Rectangle(16, 52 + fontCou.Height, 280, fontCou.Height));
            // laPage counts from zero, so one is added: laPage 0 prints "PAGE : 1".
            g.DrawString("PAGE : " + (laPage + 1).ToString(), fontCou, remplissage, new Rectangle(16, 52 + fontCou.Height * 2, 90, fontCou.Height));

            if (typeObjet == ObjetImprime.Profitabilite)
            {
                // Left x of the transaction block on the right side of the 1050-wide header.
                int blocTransaction = 800;
                // Width is measured with the regular font although the title is drawn bold;
                // largeurTexte adds 10 pixels. With a measured width of 100, the title starts at
                // 525 - 50 = 475.
                tailleTexte = largeurTexte("PROFITABILITÉ", fontCou, ev.Graphics);

                g.DrawString("PROFITABILITÉ", fontGras, remplissage, new Rectangle(leCentre - (tailleTexte / 2), (int)debut + 7, 400, fontGras.Height));

                g.DrawString("NO REF : " + transaction.Reference.ToString(), fontCou, remplissage, new Rectangle(blocTransaction, 52, 260, fontCou.Height));

                // Each known transaction type maps to an upper-cased label, with factureDirecte
                // and facture sharing FACTURE; any other type prints no TYPE line.
                switch (transaction.TypeTransaction)
                {
                    case TypeDeTransaction.bonDeVente:
                        g.DrawString("TYPE : " + "BON DE VENTE".ToUpper(), fontCou, remplissage, new Rectangle(blocTransaction, 52 + fontCou.Height, 260, fontCou.Height));
                        break;
                    case TypeDeTransaction.factureDirecte:
                    case TypeDeTransaction.facture:
                        g.DrawString("TYPE : " + "Facture".ToUpper(), fontCou, remplissage, new Rectangle(blocTransaction, 52 + fontCou.Height, 260, fontCou.Height));
                        break;
                    case TypeDeTransaction.soumission:
                        g.DrawString("TYPE : " + "Soumission".ToUpper(), fontCou, remplissage, new Rectangle(blocTransaction, 52 + fontCou.Height, 260, fontCou.Height));
                        break;
                }

                // The client lines are skipped when the transaction's client cannot be found.
                Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transaction.IdClient, null, null, true);
                if (client != null)
                {
                    g.DrawString("CLIENT : " + client.Numero, fontCou, remplissage, new Rectangle(blocTransaction, 52 + (fontCou.Height * 2), 250, fontCou.Height + (fontCou.Height * 2)));
                    // Company clients print their name alone; other clients print first name then
                    // last name, all upper-cased.
                    g.DrawString((client.TypeDeClient == Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom).ToUpper(), fontCou, remplissage, new Rectangle(blocTransaction, 52 + (fontCou.Height * 3), 250, fontCou.Height + (fontCou.Height * 3)));
                }
            }

            // rectangle pour le titre du document
            LinearGradientBrush bros = new LinearGradientBrush(new Rectangle(10, (int)debut + fontCou.Height * 6 + 22, largeur - 8, hauteurCouverture),
                Color.LightGray, Color.White, 90f);
            // The brush and the filled rectangle use the same bounds, so the 90-degree gradient
            // runs from light grey at the top of the band to white at its bottom.
            g.FillRectangle(bros, new Rectangle(10, (int)debut + fontCou.Height * 6 + 22, largeur - 8, hauteurCouverture));
        }

        /// <summary>
        /// Draws the landscape footer: a white-to-grey band starting at basDePage and the fine
        /// print 30 pixels below the band's top edge.
        /// </summary>
        private void PiedDePageLandscape(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font fontCou = new Font("Times New Roman", 7);
            SolidBrush remplissage = new SolidBrush(Color.Black);

            // basDePage is changed in place, so each call without EnteteLandscape in between
            // pushes the footer one more line down.
            basDePage += fontCou.Height;
            LinearGradientBrush bros = new LinearGradientBrush(new Rectangle(0, basDePage, largeur, 30 + fontCou.Height),
                Color.White, Color.LightGray, 90f);
            g.FillRectangle(bros, new Rectangle(0, basDePage, largeur, 30 + fontCou.Height)); // rectangle dans le pied de page
            g.DrawString(Methodes.ReportFooterFinePrints(), fontCou, remplissage, new Rectangle(17, basDePage + 30, 600, fontCou.Height));
        }

        /// <summary>
        /// Measured width truncated to an int plus a 10-pixel margin; a 95.7-pixel string gives 95
        /// + 10 = 105.
        /// </summary>
        private int largeurTexte(string leTexte, Font font, Graphics g)
        {
            return (int)g.MeasureString(leTexte, font).Width + 10;
        }

        /// <summary>
        /// Height the text needs when wrapped at the given width, truncated to an int.
        /// </summary>
        private int hauteurTexte(string leTexte, Font font, Graphics g, int largeur)
        {
            return (int)g.MeasureString(leTexte, font, largeur).Height;
        }

        /// <summary>
        /// Loads a font file into a new private collection, hands that collection back through
        /// fontCollection so the caller holds it, and returns its first family.
        /// </summary>
        public static FontFamily LoadFontFamily(string fileName, out System.Drawing.Text.PrivateFontCollection fontCollection)
        {
            fontCollection = new System.Drawing.Text.PrivateFontCollection();
            fontCollection.AddFontFile(fileName);
            // Sous Mono (libgdiplus avec Pango), une police d'une collection privée n'a pas de métriques : on prend la même
            // police installée sous son nom (scripts/services.sh l'installe).
            if (Type.GetType("Mono.Runtime") != null)
                return new FontFamily(fontCollection.Families[0].Name);

            // Outside Mono the family comes straight from the private collection.
            return fontCollection.Families[0];
        }

        /// <summary>
        /// Draws the portrait footer: a graded band from y 1000, a divider for Localisation prints,
        /// then either the print date and page number on a rule at y 1030 or, for service calls,
        /// signature and date lines or a next-page label, and finally the fine print.
        /// </summary>
        private void Pied(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font fontCou = new Font("Arial", 10);
            SolidBrush remplissage = new SolidBrush(Color.Black);
            Pen pinceau = new Pen(Color.Black);

            // Shades 255 down to 182 over 73 pixels gives 73 / 73 = 1-pixel strips starting at y
            // 1000.
            rectangleGradue(ev, 182, 255, 1000, 73);
            // Vertical divider at x 390 from y 179 to the footer line at 1030.
            if (typeObjet == ObjetImprime.Localisation)
                g.DrawLine(pinceau, 390, 179, 390, 1030);

            float pied = 1030;
            int tailleTexte = 0;

            string dateEtHeure = DateTime.Today.Date.ToLongDateString() + " à " + DateTime.Now.ToShortTimeString();

            if (typeObjet != ObjetImprime.AppelService)
            {
                g.DrawLine(pinceau, 0, pied, ev.PageBounds.Width, pied);
                g.DrawString(Langue.GetChaine("ImprimeLe") + dateEtHeure, fontCou, remplissage, new Rectangle(0, (int)pied, 300, (int)fontCou.GetHeight(ev.Graphics)));

                // The page number is left out only on the first page when it is not the last; a
                // one-page print, being first and last, still shows "Page 1".
                if (!dernierePage && PageIndex == 1) { }
                else
                {
                    g.DrawString("Page " + PageIndex.ToString(), fontCou, remplissage, new Rectangle(ev.PageBounds.Width - 160, (int)pied, 300, (int)fontCou.GetHeight(ev.Graphics)));
                }
            }
            else
            {
                // For service calls the print date, signature line and date line are drawn when
                // dernierePage is false; when it is true only the upper-cased next-page label is
                // drawn.
                if (!dernierePage)
                {
                    g.DrawString(Langue.GetChaine("ImprimeLe") + dateEtHeure, fontCou, remplissage, new Rectangle(0, 1030, 300, (int)fontCou.GetHeight(ev.Graphics)));

                    // Two rules at y 1030 form the writing spaces; the SIGNATURE and DATE labels
                    // start at x 350 and 700 at the same height.
                    g.DrawLine(pinceau, 300, 1030, 590, 1030);
                    g.DrawLine(pinceau, 650, 1030, 800, 1030);

                    tailleTexte = largeurTexte(Langue.GetChaine("Signature").ToUpper(), fontCou, g);
                    g.DrawString(Langue.GetChaine("Signature").ToUpper(), fontCou, remplissage, new Rectangle(350, 1030, tailleTexte, (int)fontCou.GetHeight(ev.Graphics)));

                    tailleTexte = largeurTexte("DATE", fontCou, g);
                    g.DrawString("DATE", fontCou, remplissage, new Rectangle(700, 1030, tailleTexte, (int)fontCou.GetHeight(ev.Graphics)));
                }
                else
                {
                    tailleTexte = largeurTexte(Langue.GetChaine("PageSuivante").ToUpper(), fontCou, g);
                    g.DrawString(Langue.GetChaine("PageSuivante").ToUpper(), fontCou, remplissage, new Rectangle(400, 1030, tailleTexte, (int)fontCou.GetHeight(ev.Graphics)));
                }
            }
            // The fine print is drawn on every call, whatever the print type.
            messageRensatix(ev, g);
        }

        /// <summary>
        /// Fills horizontal strips from shade couleurMax down to couleurMin + 1, each hauteur /
        /// (couleurMax - couleurMin) pixels tall, moving down from ligne across the page width
        /// minus 50. With 182, 255, 1000 and 73 this draws 73 one-pixel strips, shades 255 to 183,
        /// ending at y 1073.
        /// </summary>
        private void rectangleGradue(PrintPageEventArgs ev, int couleurMin, int couleurMax, int ligne, int hauteur)
        {
            Graphics g = ev.Graphics;
            int nuance = couleurMax;
            // Returning here avoids dividing by zero when the two shades are equal; a hauteur
            // smaller than the shade range gives zero-height strips through integer division.
            if (couleurMin >= couleurMax) return;

            int hauteurNuance = hauteur / (couleurMax - couleurMin);
            while (nuance > couleurMin)
            {                
                SolidBrush remplissage = new SolidBrush(Color.FromArgb(nuance,nuance,nuance));
                g.FillRectangle(remplissage, 0, ligne, ev.PageBounds.Width - 50, hauteurNuance);
                ligne += hauteurNuance;
                nuance--;
            }
        }

        /// <summary>
        /// Draws the fine print in 5-point Arial at x 0, y 1058, in a box as wide as the measured
        /// text plus margin.
        /// </summary>
        private void messageRensatix(PrintPageEventArgs ev, Graphics g)
        {
            SolidBrush remplissage = new SolidBrush(Color.Black);
            Font font = new Font("Arial", 5);
            int tailleTexte = largeurTexte(Methodes.ReportFooterFinePrints(), font, g);
            float lignePied = 1058;

            g.DrawString(Methodes.ReportFooterFinePrints(), font, remplissage, new Rectangle(0, (int)lignePied, tailleTexte, (int)font.GetHeight(ev.Graphics)));
        }

        /// <summary>
        /// Draws the sample slip header: the logo at top left, branch name, address, phone, website
        /// and email at x 220, the sample number twice in a barcode font at the top right, and a
        /// centred loan or return title with a full-width rule under it.
        /// </summary>
        private void EnteteEchantillon(PrintPageEventArgs ev, int numero)
        {
            Graphics g = ev.Graphics;
            Font fontCou = new Font("Arial", 10);
            SolidBrush remplissage = new SolidBrush(Color.Black);
            int tailleTexte;
            string texte;

            float debut = 20;
            string logo, NomCompagnie, adresse1, adresse2, telephone, siteInternet;
            var courriel = "";

            logo = Singleton.GetInstance.SuccursaleActive.LogoPrincipal;
            System.Drawing.Image image;

            // The province gives its NomAn value for the second address line.
            Province province = Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(Singleton.GetInstance.SuccursaleActive.IdProvince, null, null);
            InfoCompagnie infoCompagnie = new InfoCompagnie(null, null, true);

            NomCompagnie = Singleton.GetInstance.SuccursaleActive.nom;
            adresse1 = Singleton.GetInstance.SuccursaleActive.adresse;
            adresse2 = string.Format("{0}, {1} {2}", Singleton.GetInstance.SuccursaleActive.Ville, province.NomAn, Singleton.GetInstance.SuccursaleActive.CodePostal);
            telephone = Methodes.formatTelephone(Singleton.GetInstance.SuccursaleActive.GetTelephonePrincipal(null, null));
            siteInternet = Singleton.GetInstance.SuccursaleActive.SiteWeb;
            courriel = infoCompagnie.Courriel;

            // When the ImpNomSociete parameter is set, the company name from InfoCompagnie
            // replaces the branch name.
            if (Singleton.GetInstance.Parametre.ImpNomSociete)
                NomCompagnie = infoCompagnie.Nom;

            // The branch's stored logo bytes are decompressed and converted to a bitmap; with no
            // stored logo, or any exception while converting, the built-in logo is used.
            try
            {
                if (Singleton.GetInstance.SuccursaleActive.LogoCompagnie != null)
                    image = (Bitmap)new ImageConverter().ConvertFrom(Methodes.DeCompressByteArray(Singleton.GetInstance.SuccursaleActive.LogoCompagnie));
                else
                {
                    image = Properties.Resources.LogoRensatix;
                }
            }
            catch (Exception)
            {
                image = Properties.Resources.LogoRensatix;
            }

            // The logo is scaled into a 200 by 100 box at (10, 10), left of the text column at x
            // 220.
            g.DrawImage(image, 10, 10, 200, 100);
            g.DrawString(NomCompagnie, fontCou, remplissage, new Rectangle(220, (int)debut, ev.PageBounds.Width - 220, (int)fontCou.GetHeight(ev.Graphics)));
            // Each identity line moves debut down one line of the 10-point font.
            debut += fontCou.GetHeight(ev.Graphics);
            g.DrawString(adresse1, fontCou, remplissage, new Rectangle(220, (int)debut, ev.PageBounds.Width - 220, (int)fontCou.GetHeight(ev.Graphics)));
            debut += fontCou.GetHeight(ev.Graphics);
            g.DrawString(adresse2, fontCou, remplissage, new Rectangle(220, (int)debut, ev.PageBounds.Width - 220, (int)fontCou.GetHeight(ev.Graphics)));
            debut += fontCou.GetHeight(ev.Graphics);
            g.DrawString("Téléphone/Phone : " + telephone, fontCou, remplissage, new Rectangle(220, (int)debut, ev.PageBounds.Width - 220, (int)fontCou.GetHeight(ev.Graphics)));
            debut += fontCou.GetHeight(ev.Graphics);
            g.DrawString(siteInternet, fontCou, remplissage, new Rectangle(220, (int)debut, ev.PageBounds.Width - 220, (int)fontCou.GetHeight(ev.Graphics)));
            debut += fontCou.GetHeight(ev.Graphics);
            g.DrawString(courriel, fontCou, remplissage, new Rectangle(220, (int)debut, ev.PageBounds.Width - 220, (int)fontCou.GetHeight(ev.Graphics)));
            debut += fontCou.GetHeight(ev.Graphics);
            // The second increment leaves a blank line before the status title.
            debut += fontCou.GetHeight(ev.Graphics);

            // In Code 39 the asterisk is the start and stop character, so the sample number is
            // wrapped in it for the 3-of-9 barcode font.
            texte = "*" + numero.ToString() + "*";
            System.Drawing.Text.PrivateFontCollection privateFontCollection = new System.Drawing.Text.PrivateFontCollection();
            // The font file is read from the params folder under the application base directory,
            // and the collection created just above is replaced through the out argument.
            FontFamily fontFamily = LoadFontFamily(System.AppDomain.CurrentDomain.BaseDirectory + @"params\FREE3OF9.TTF", out privateFontCollection);
            Font fontRowCheckCodeBase39 = new Font(fontFamily, 48);
            tailleTexte = largeurTexte(texte, fontRowCheckCodeBase39, g);
            // The measured width is widened by half so the barcode starts further from the right
            // edge; a measured 200 becomes 300, so drawing begins 300 pixels from the page's right
            // edge.
            tailleTexte = tailleTexte + tailleTexte / 2;

            g.DrawString(texte, fontRowCheckCodeBase39, remplissage, new Rectangle(ev.PageBounds.Width - tailleTexte, 10, ev.PageBounds.Width - 220, (int)fontCou.GetHeight(ev.Graphics)));
            // The second copy sits one line of the 10-point font below the first.
            g.DrawString(texte, fontRowCheckCodeBase39, remplissage, new Rectangle(ev.PageBounds.Width - tailleTexte, (int)fontCou.GetHeight(ev.Graphics) + 10, ev.PageBounds.Width - 220, (int)fontCou.GetHeight(ev.Graphics)));

            fontCou = new Font("Arial", 14);
            // A sample still out prints the loan title; otherwise the return title is printed.
            if (Echantillons.EchantillonNonRetourne(numero))
            {
                texte = Langue.GetChaine("EchantillonPret").ToUpper();
            }
            else
            {
                texte = Langue.GetChaine("EchantillonRetour").ToUpper();
            }

            tailleTexte = largeurTexte(texte, fontCou, g);
            // Centred by starting half the padded width left of the page's middle.
            g.DrawString(texte, fontCou, remplissage, new Rectangle(ev.PageBounds.Width / 2 - tailleTexte / 2, (int)debut, tailleTexte, (int)fontCou.GetHeight(ev.Graphics)));
            debut += fontCou.GetHeight(ev.Graphics);

            Pen pinceau = new Pen(Color.Black);
            // The rule under the title spans the full page width, and its pen is disposed right
            // after.
            g.DrawLine(pinceau, 0, debut, ev.PageBounds.Width, debut);
            pinceau.Dispose();
        }

        /// <summary>
        /// Loads the sample by number and draws label and value rows, labels at x 10 and values at
        /// x 200, starting at y 170. It covers number, salesperson, client, phones and loan date,
        /// then an optional deposit block, the pieces text, refunds and each product, with debut
        /// moving down after each row.
        /// </summary>
        private void DetailEchantillon(PrintPageEventArgs ev, int numero)
        {
            bool tel = false;
            Echantillons echantillon = Echantillons.GetEchantillonParId(numero);
            Graphics g = ev.Graphics;
            Font font = new Font("Arial", 14);

            SolidBrush remplissage = new SolidBrush(Color.Black);

            float debut = 170;
            int posTexte = 200;

            g.DrawString("No", font, remplissage, new Rectangle(10, (int)debut, 180, (int)font.GetHeight(ev.Graphics)));
            g.DrawString(echantillon.IdEchantillon.ToString(), font, remplissage, new Rectangle(posTexte, (int)debut, ev.PageBounds.Width - 100, (int)font.GetHeight(ev.Graphics)));
            debut += font.GetHeight(ev.Graphics);
            g.DrawString(Langue.GetChaine("Vendeur"), font, remplissage, new Rectangle(10, (int)debut, 180, (int)font.GetHeight(ev.Graphics)));
            g.DrawString(Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerNomParId(echantillon.IdUsager, null, null), font, remplissage, new Rectangle(posTexte, (int)debut, ev.PageBounds.Width - 100, (int)font.GetHeight(ev.Graphics)));


            debut += font.GetHeight(ev.Graphics);
            string nomClient = string.Empty;
            Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(echantillon.IdClient, null, null, true);
            // When the client is not found the Client label is still drawn with an empty value.
            if (client != null) nomClient = client.Prenom + " " + client.Nom;

            g.DrawString(Langue.GetChaine("Client"), font, remplissage, new Rectangle(10, (int)debut, 180, (int)font.GetHeight(ev.Graphics)));
            g.DrawString(nomClient, font, remplissage, new Rectangle(posTexte, (int)debut, ev.PageBounds.Width - 100, (int)font.GetHeight(ev.Graphics)));

            debut += font.GetHeight(ev.Graphics);
            string numeroTel = string.Empty;
            // Formatted phone numbers are joined with ", "; while the result is still blank the
            // next number starts it afresh, so "A" then "B" give "A, B".
            foreach (var numeroTelClient in Singleton.GetInstance.GetDatabase.GetClient.GetLstTelephonesParClient(echantillon.IdClient, null, null))
            {
                if (string.IsNullOrWhiteSpace(numeroTel))
                    numeroTel = Methodes.formatTelephone(numeroTelClient.Numero, ref tel);
                else
                    numeroTel = numeroTel + ", " + Methodes.formatTelephone(numeroTelClient.Numero, ref tel);
            }
            g.DrawString(Langue.GetChaine("Telephone"), font, remplissage, new Rectangle(10, (int)debut, 180, (int)font.GetHeight(ev.Graphics)));
            g.DrawString(numeroTel, font, remplissage, new Rectangle(posTexte, (int)debut, ev.PageBounds.Width - 100, (int)font.GetHeight(ev.Graphics)));

            debut += font.GetHeight(ev.Graphics);
            g.DrawString("Date du prêt", font, remplissage, new Rectangle(10, (int)debut, 180, (int)font.GetHeight(ev.Graphics)));
            g.DrawString(echantillon.Sortie.ToLongDateString(), font, remplissage, new Rectangle(posTexte, (int)debut, ev.PageBounds.Width - 100, (int)font.GetHeight(ev.Graphics)));

            debut += font.GetHeight(ev.Graphics);
            // Adds an extra line of space before the deposit and pieces section.
            debut += font.Height;
            // The deposit block appears only for a non-zero deposit; "C" formats the amount in the
            // current culture's currency.
            if (echantillon.Depot != 0)
            {
                //Dépôt
                g.DrawString(Langue.GetChaine("Depot"), font, remplissage, new Rectangle(10, (int)debut, 180, (int)font.GetHeight(ev.Graphics)));
                g.DrawString(echantillon.Depot.ToString("C"), font, remplissage, new Rectangle(posTexte, (int)debut, ev.PageBounds.Width - 100, (int)font.GetHeight(ev.Graphics)));

                debut += font.GetHeight(ev.Graphics);
                ModePaiement modePaiement = Singleton.GetInstance.GetDatabase.GetModePaiement.GetModePaiementParId(echantillon.ModePaiement, null, null);

                // The payment mode name is drawn in the value column of the PayePar row; when the
                // mode is not found only the label appears.
                if (modePaiement != null)
                {
                    g.DrawString(modePaiement.Nom, font, remplissage, new Rectangle(posTexte, (int)debut, ev.PageBounds.Width - 100, (int)font.GetHeight(ev.Graphics)));
                }

                g.DrawString(Langue.GetChaine("PayePar"), font, remplissage, new Rectangle(10, (int)debut, 180, (int)font.GetHeight(ev.Graphics)));

                debut += font.GetHeight(ev.Graphics);
                // When a deposit payment is found, its short date goes on the following row.
                Echantillons.Paiement paiement = Echantillons.Paiement.GetDepot(echantillon.IdEchantillon);

                if (paiement != null)
                {
                    g.DrawString(string.Format("{0}", paiement.Date.ToShortDateString()), font, remplissage, new Rectangle(posTexte, (int)debut, 300, font.Height));
                    debut += font.Height;
                }
            }

            // The pieces text wraps at the page width minus 200, and the box grows to the measured
            // height so debut moves past every wrapped line; three wrapped lines move it three
            // lines down.
            if (echantillon.Pieces.Trim() != "")
            {
                g.DrawString(Langue.GetChaine("Pieces"), font, remplissage, new Rectangle(10, (int)debut, 180, (int)font.GetHeight(ev.Graphics)));

                RectangleF rect = new RectangleF(posTexte, debut, ev.PageBounds.Width - 200, font.Height);
                SizeF tailleEcritPiece = g.MeasureString(echantillon.Pieces, font, ev.PageBounds.Width - 200);
                if (tailleEcritPiece.Height > rect.Height) rect.Height = tailleEcritPiece.Height;

                g.DrawString(echantillon.Pieces, font, remplissage, rect);
                debut += rect.Height;
            }

            List<Echantillons.Reglement> lstReglements = Singleton.GetInstance.GetDatabase.GetEchantillon.GetLstReglementParIdEchantillon(echantillon.IdEchantillon, null, null);
            // Recorded refund rows are shown when any exist; the stored MtnRemis amount is printed
            // only when there are none.
            if (lstReglements.Count > 0)
            {
                debut += font.Height;

                foreach (var reglement in lstReglements)
                {
                    // The refund label is chosen by Langue.IsAnglais instead of a resource string.
                    string textpaiement = Langue.IsAnglais() ? "Refund" : "Remboursement";
                    g.DrawString(textpaiement, font, remplissage, new Rectangle(10, (int)debut, ev.PageBounds.Width, font.Height));
                    // The amount is shown as an absolute value, so a stored -25 prints as a
                    // positive 25 in currency format.
                    g.DrawString(Math.Abs(reglement.Montant).ToString("C"), font, remplissage, new Rectangle(posTexte, (int)debut, ev.PageBounds.Width - 100, (int)font.GetHeight(ev.Graphics)));
                    var mp = Singleton.GetInstance.GetDatabase.GetModePaiement.GetModePaiementParId(reglement.IdModePaiement, null, null);
                    // When the refund's payment mode is found, its name and the refund date each
                    // take their own row below the amount.
                    if (mp != null)
                    {
                        debut += font.Height;
                        g.DrawString(mp.Nom, font, remplissage, new Rectangle(posTexte, (int)debut, ev.PageBounds.Width, font.Height));
                        debut += font.Height;
                        g.DrawString(reglement.Date.ToShortDateString(), font, remplissage, new Rectangle(posTexte, (int)debut, ev.PageBounds.Width, font.Height));
                        debut += font.Height;
                    }
                }
            }
            else if (echantillon.MtnRemis > 0)
            {
                debut += font.GetHeight(ev.Graphics);
                g.DrawString("REMBOURSEMENT/REFUND", font, remplissage, new Rectangle(10, (int)debut, 300, (int)font.GetHeight(ev.Graphics)));
                g.DrawString(echantillon.MtnRemis.ToString("C"), font, remplissage, new Rectangle(400, (int)debut, ev.PageBounds.Width - 100, (int)font.GetHeight(ev.Graphics)));
                debut += font.GetHeight(ev.Graphics);
            }

            string typeProduit = string.Empty;

            foreach (var produit in Singleton.GetInstance.GetDatabase.GetEchantillon.GetLstProduitsParEchantillon(echantillon.IdEchantillon))
            {
                debut += font.GetHeight(ev.Graphics);
                // A return date equal to 1 January of year 1, DateTime's default, marks a product
                // still out and labels it as still in hand; otherwise the product is printed with
                // its long return date.
                if (produit.Retour.Date == new DateTime(1, 1, 1).Date)
                {
                    g.DrawString(Langue.GetChaine("EncoreEnMain"), font, remplissage, new Rectangle(10, (int)debut, 180, (int)font.GetHeight(ev.Graphics)));
                    g.DrawString(produit.Produit, font, remplissage, new Rectangle(posTexte, (int)debut, ev.PageBounds.Width - 100, 600));
                }
                else
                {
                    g.DrawString(Langue.GetChaine("Produit"), font, remplissage, new Rectangle(10, (int)debut, 180, (int)font.GetHeight(ev.Graphics)));
                    g.DrawString(produit.Produit + " | " + Langue.GetChaine("Retourne") + " : " + produit.Retour.ToLongDateString(), font, remplissage, new Rectangle(posTexte, (int)debut, ev.PageBounds.Width - 100, 600));
                }
            }
        }
    }
}
