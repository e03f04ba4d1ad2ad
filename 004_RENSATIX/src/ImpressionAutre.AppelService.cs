/*
 * Draws a printed service-call sheet onto each page of a PrintDocument. EnteteAppelService draws
 * the header: the logo and company details, the title, the call number and page number, then the
 * dates, suppliers, client and delivery addresses, representative and costs, all at fixed
 * coordinates. DetailAppelService then draws the description and the follow-up text, spreading the
 * follow-up text over as many pages as it needs. The two methods share the class fields laPage,
 * which the header increments and the detail reads to choose its layout, and ceSuivi, which holds
 * the follow-up text still to print. On each page the header must therefore run before the detail.
 */
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using System;
using System.Drawing;
using System.Drawing.Printing;
using static RENSATIX.Comptabilite.Fournisseur;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;
using Image = System.Drawing.Image;

namespace RENSATIX
{
    public partial class ImpressionAutre : PrintDocument
    {
        /// <summary>
        /// Draws the header for the call with this id on the current page. It uses the class field
        /// texte as scratch space for each looked-up label. Fixed columns are used throughout:
        /// labels at x=0 and values at x=125 on the left, labels at x=350 and values at x=550 (or
        /// 500) on the right.
        /// </summary>
        private void EnteteAppelService(PrintPageEventArgs ev, int id)
        {
            Graphics g = ev.Graphics;
            Font fonte = new Font("Arial", 10);
            SolidBrush brosse = new SolidBrush(Color.Black);
            int longueur;
            string ligne = "";
            float YPos = 20;
            string logoPrincipal, nom, adresse, telephone, siteWeb, courriel;
            Image logo;

            logoPrincipal = Singleton.GetInstance.SuccursaleActive.LogoPrincipal;
            // The page counter is incremented before the "Page" label is drawn below, so that
            // label shows the new value. DetailAppelService reads the same counter to tell the
            // first page from continuation pages.
            laPage++;
            InfoCompagnie infoCompagnie = new InfoCompagnie();
            // The call record is loaded by id again on every page, and every value in the header
            // comes from it.
            RENSATIX.Entites.AppelService appelListe = Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId(id);
            nom = infoCompagnie.Nom;
            adresse = infoCompagnie.GetAdresse();
            telephone = infoCompagnie.GetTelephonePrincipal();
            siteWeb = infoCompagnie.SiteWeb;
            courriel = infoCompagnie.Courriel;
            // The branch's stored logo is a compressed byte array: it is decompressed and then
            // turned into an Image by ImageConverter. A null logo, or any exception while
            // decompressing or converting, falls back to the bundled application logo.
            try
            {
                if (Singleton.GetInstance.SuccursaleActive.LogoCompagnie != null)
                {
                    logo = (Image)(new ImageConverter()).ConvertFrom(Methodes.DeCompressByteArray(Singleton.GetInstance.SuccursaleActive.LogoCompagnie));
                }
                else
                {
                    logo = RENSATIX.Properties.Resources.LogoRensatix;
                }
            }
            catch
            {
                logo = RENSATIX.Properties.Resources.LogoRensatix;
            }
            // The logo is scaled into a 200 by 100 box at (10,10), so the company text starts at
            // x=220, just to its right.
            g.DrawImage(logo, 10, 10, 200, 100);
            g.DrawString(nom, fonte, brosse, new Rectangle(220, (int)YPos, ev.PageBounds.Width - 220, (int)fonte.GetHeight(ev.Graphics)));
            YPos += fonte.GetHeight(ev.Graphics);
            // The address rectangle is two line-heights tall and 300 wide so that it can wrap onto
            // a second line, and YPos advances by two heights to match.
            g.DrawString(adresse, fonte, brosse, new Rectangle(220, (int)YPos, 300, (int)fonte.GetHeight(ev.Graphics) * 2));
            YPos += fonte.GetHeight(ev.Graphics) * 2;
            g.DrawString(telephone, fonte, brosse, new Rectangle(220, (int)YPos, ev.PageBounds.Width - 220, (int)fonte.GetHeight(ev.Graphics)));
            YPos += fonte.GetHeight(ev.Graphics);
            g.DrawString(siteWeb, fonte, brosse, new Rectangle(220, (int)YPos, ev.PageBounds.Width - 220, (int)fonte.GetHeight(ev.Graphics)));
            YPos += fonte.GetHeight(ev.Graphics);
            g.DrawString(courriel, fonte, brosse, new Rectangle(220, (int)YPos, ev.PageBounds.Width - 220, (int)fonte.GetHeight(ev.Graphics)));
            // YPos is reset to 20 so that the right-hand block (title, number, page) starts level
            // with the company name.
            YPos = 20;
            ligne = Langue.GetChaine("AppelDeService").ToUpper();
            longueur = largeurTexte(ligne, fonte, g);
            // The text is centred on x=725: its left edge is 725 minus half its measured width,
            // using integer division. For example, a title 101 px wide starts at 725 - 50 = 675.
            g.DrawString(ligne, fonte, brosse, new Rectangle(725 - longueur / 2, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
            YPos += fonte.GetHeight(ev.Graphics);
            ligne = appelListe.numero.ToString();
            longueur = largeurTexte(ligne, fonte, g);
            g.DrawString(ligne, fonte, brosse, new Rectangle(725 - longueur / 2, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
            // Together with the next two advances, this leaves two blank rows between the call
            // number and the page label.
            YPos += fonte.GetHeight(ev.Graphics);
            YPos += fonte.GetHeight(ev.Graphics);
            YPos += fonte.GetHeight(ev.Graphics);
            ligne = "Page " + laPage.ToString();
            longueur = largeurTexte(ligne, fonte, g);
            g.DrawString(ligne, fonte, brosse, new Rectangle(725 - longueur / 2, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
            YPos += fonte.GetHeight(ev.Graphics);
            // YPos is forced to a fixed 116 whatever height the text above used, which places the
            // separator just under the logo, whose bottom edge is at 110.
            YPos = 116;
            Pen pen = new Pen(Color.Black);
            g.DrawLine(pen, 0, YPos, ev.PageBounds.Width, YPos);
            YPos += 8;
            // The call type is resolved to its display value here and drawn on the same row as the
            // opening date, in the right column.
            texte= Singleton.GetInstance.GetDatabase.GetTypeEntite.GetValeurParId(appelListe.typeAppel);
            longueur = largeurTexte(Langue.GetChaine("DateOuverture"), fonte, g);
            g.DrawString(Langue.GetChaine("DateOuverture"), fonte, brosse, new Rectangle(0, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
            longueur = largeurTexte(appelListe.dateOuverture.ToLongDateString(), fonte, g);
            g.DrawString(appelListe.dateOuverture.ToLongDateString(), fonte, brosse, new Rectangle(125, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
            longueur= largeurTexte(Langue.GetChaine("TypeAppel"), fonte, g);
            g.DrawString(Langue.GetChaine("TypeAppel"), fonte, brosse, new Rectangle(350, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
            longueur = largeurTexte(texte, fonte, g);
            g.DrawString(texte, fonte, brosse, new Rectangle(550, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
            YPos += fonte.GetHeight(ev.Graphics);
            // The service supplier is found by id, and its display name is preferred over Nom
            // unless it is null or whitespace. A supplier that is not found leaves the cell empty.
            Fournisseur fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(appelListe.fournisseurService);
            if (fourn != null)
            {
                texte = !string.IsNullOrWhiteSpace(fourn.NomAffichage) ? fourn.NomAffichage : fourn.Nom;
            }
            else
            {
                texte = "";
            }
            longueur = largeurTexte(Langue.GetChaine("DateFermeture"), fonte, g);
            g.DrawString(Langue.GetChaine("DateFermeture"), fonte, brosse, new Rectangle(0, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
            // new DateTime(1,1,1) is the default DateTime value, so an unset closing date leaves
            // its value cell blank while the label is still drawn.
            if (appelListe.dateFermeture != new DateTime(1,1,1))
            {
                longueur = largeurTexte(appelListe.dateFermeture.ToLongDateString(), fonte, g);
                g.DrawString(appelListe.dateFermeture.ToLongDateString(), fonte, brosse, new Rectangle(125, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
            }
            longueur = largeurTexte(Langue.GetChaine("FournisseurDeService"), fonte, g);
            g.DrawString(Langue.GetChaine("FournisseurDeService"), fonte, brosse, new Rectangle(350, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
            longueur = largeurTexte(texte, fonte, g);
            g.DrawString(texte, fonte, brosse, new Rectangle(550, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
            YPos += fonte.GetHeight(ev.Graphics);

            g.DrawLine(pen, 0, YPos, ev.PageBounds.Width, YPos);
            YPos += 8;
            longueur = largeurTexte(Langue.GetChaine("Client").ToUpper(), fonte, g);
            g.DrawString(Langue.GetChaine("Client").ToUpper(), fonte, brosse, new Rectangle(0, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
            longueur = largeurTexte(Langue.GetChaine("LivraisonNomAdresse").ToUpper(), fonte, g);
            g.DrawString(Langue.GetChaine("LivraisonNomAdresse").ToUpper(), fonte, brosse, new Rectangle(350, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
            YPos += fonte.GetHeight(ev.Graphics);
            
            // The client is found by its number. A company shows only Nom, while a person shows
            // first and last name trimmed, so an empty first name leaves no leading space.
            RENSATIX.Comptabilite.Client clt = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(appelListe.client);
            if (clt != null)
            {
                if (clt.TypeDeClient == RENSATIX.Comptabilite.Client.TypeClient.compagnie) texte = clt.Nom;
                else texte = (clt.Prenom + " " + clt.Nom).Trim();
            }
            else
            {
                texte = "";
            }
            // The client number is appended in parentheses, and the whole client block is drawn,
            // only when a name was found. A missing client therefore never reaches the clt.Adresse
            // access below.
            string auclt = texte;
            YPos = 180;
            if (texte != "")
            {
                auclt = auclt + " (" + appelListe.client + ")";
                longueur = largeurTexte(auclt, fonte, g);
                // A fixed width of 340 confines long client lines to the left half, ahead of the
                // delivery column at x=360.
                g.DrawString(auclt, fonte, brosse, new Rectangle(10, (int)YPos, 340, (int)fonte.GetHeight(ev.Graphics)));
                YPos += fonte.GetHeight(ev.Graphics);
                longueur = largeurTexte(clt.Adresse, fonte, g);
                g.DrawString(clt.Adresse, fonte, brosse, new Rectangle(10, (int)YPos, 340, (int)fonte.GetHeight(ev.Graphics)));
                YPos += fonte.GetHeight(ev.Graphics);
                longueur = largeurTexte(clt.Ville + " " + clt.CodePostal, fonte, g);
                g.DrawString(clt.Ville + " " + clt.CodePostal, fonte, brosse, new Rectangle(10, (int)YPos, 340, (int)fonte.GetHeight(ev.Graphics)));
                YPos += fonte.GetHeight(ev.Graphics);
                YPos += fonte.GetHeight(ev.Graphics);
            }

            // The delivery block is drawn when any one of its four fields is non-empty. YPos
            // restarts at 180 so that it sits beside the client block instead of below it.
            if ((appelListe.livraisonNom != "" || appelListe.livraisonAdresse1 != "" || appelListe.livraisonAdresse2 != "" || appelListe.livraisonAdresse3 != ""))
            {
                YPos = 180;
                longueur = largeurTexte(appelListe.livraisonNom, fonte, g);
                g.DrawString(appelListe.livraisonNom, fonte, brosse, new Rectangle(360, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
                YPos += fonte.GetHeight(ev.Graphics);
                longueur = largeurTexte(appelListe.livraisonAdresse1, fonte, g);
                g.DrawString(appelListe.livraisonAdresse1, fonte, brosse, new Rectangle(360, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
                YPos += fonte.GetHeight(ev.Graphics);
                longueur = largeurTexte(appelListe.livraisonAdresse2, fonte, g);
                g.DrawString(appelListe.livraisonAdresse2, fonte, brosse, new Rectangle(360, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
                YPos += fonte.GetHeight(ev.Graphics);
                longueur = largeurTexte(appelListe.livraisonAdresse3, fonte, g);
                g.DrawString(appelListe.livraisonAdresse3, fonte, brosse, new Rectangle(360, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
                YPos += fonte.GetHeight(ev.Graphics);
            }
            // The separator's y depends on which block ran last. With a delivery address it lies
            // four rows below 180 whatever the client block did. With neither block drawn it lies
            // at 180.
            g.DrawLine(pen, 0, YPos, ev.PageBounds.Width, YPos);

            RENSATIX.Entites.Usager usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(appelListe.representant);
            if (usager != null)
                texte = (usager.Prenom + " " + usager.Nom).Trim();
            else
                texte = "";

            // Both lower columns start at the fixed y of 252, independent of where the separator
            // above ended.
            YPos = 252;
            longueur = largeurTexte(Langue.GetChaine("Representant"), fonte, g);
            g.DrawString(Langue.GetChaine("Representant"), fonte, brosse, new Rectangle(0, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
            longueur = largeurTexte(texte, fonte, g);
            g.DrawString(texte, fonte, brosse, new Rectangle(125, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
            YPos += fonte.GetHeight(ev.Graphics);
            longueur = largeurTexte(Langue.GetChaine("Facture"), fonte, g);
            g.DrawString(Langue.GetChaine("Facture"), fonte, brosse, new Rectangle(0, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
            longueur = largeurTexte(appelListe.reference.ToString(), fonte, g);
            g.DrawString(appelListe.reference.ToString(), fonte, brosse, new Rectangle(125, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
            YPos += fonte.GetHeight(ev.Graphics);
            longueur = largeurTexte(Langue.GetChaine("NumeroReclamation"), fonte, g);
            g.DrawString(Langue.GetChaine("NumeroReclamation"), fonte, brosse, new Rectangle(0, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
            longueur = largeurTexte(appelListe.reclamation, fonte, g);
            g.DrawString(appelListe.reclamation, fonte, brosse, new Rectangle(125, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
            YPos += fonte.GetHeight(ev.Graphics);
            longueur = largeurTexte(Langue.GetChaine("CoutMateriel"), fonte, g);
            g.DrawString(Langue.GetChaine("CoutMateriel"), fonte, brosse, new Rectangle(0, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
            longueur = largeurTexte(appelListe.coutMateriel.ToString("C"), fonte, g);
            g.DrawString(appelListe.coutMateriel.ToString("C"), fonte, brosse, new Rectangle(125, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
            // This row and the next advance by Font.Height, the font's line spacing in pixels,
            // instead of GetHeight on the page Graphics, so their spacing can differ slightly from
            // the other rows.
            YPos += fonte.Height;
            // The labour label is chosen from two hard-coded strings by language instead of
            // through Langue.GetChaine.
            if (Langue.IsAnglais())
            {
                longueur = largeurTexte("Labor", fonte, g);
                g.DrawString("Labor", fonte, brosse, new Rectangle(0, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
            }
            else
            {
                longueur = largeurTexte("Main d'oeuvre", fonte, g);
                g.DrawString("Main d'oeuvre", fonte, brosse, new Rectangle(0, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
            }
            longueur = largeurTexte(appelListe.coutMO.ToString("C"), fonte, g);
            g.DrawString(appelListe.coutMO.ToString("C"), fonte, brosse, new Rectangle(125, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
            YPos += fonte.Height;
            longueur = largeurTexte("Total", fonte, g);
            g.DrawString("Total", fonte, brosse, new Rectangle(0, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
            // The total is the sum of material and labour costs, formatted as currency for the
            // current culture. For example, 120.50 + 80 prints as 200.50 in that currency format.
            longueur = largeurTexte((appelListe.coutMateriel + appelListe.coutMO).ToString("C"), fonte, g);
            g.DrawString((appelListe.coutMateriel + appelListe.coutMO).ToString("C"), fonte, brosse, new Rectangle(125, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));

            // This second supplier is found by number instead of id, and only its Nom is shown,
            // with no display-name fallback.
            Fournisseur fou = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(appelListe.fournisseur);
            if (fou != null)
                texte = fou.Nom;
            else
                texte = "";
            // The right column restarts at 252. The handover date goes on the row below its label
            // at the same x, not beside it.
            YPos = 252;
            longueur = largeurTexte(Langue.GetChaine("DateRemiseFS"), fonte, g);
            g.DrawString(Langue.GetChaine("DateRemiseFS"), fonte, brosse, new Rectangle(350, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
            YPos += fonte.GetHeight(ev.Graphics);
            // Only the date parts are compared, so an unset (default) handover date leaves the row
            // blank.
            if (appelListe.dateRemiseFS.Date != new DateTime(1,1,1).Date)
            {
                longueur = largeurTexte(appelListe.dateRemiseFS.ToLongDateString(), fonte, g);
                g.DrawString(appelListe.dateRemiseFS.ToLongDateString(), fonte, brosse, new Rectangle(350, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
            }
            // The blank row left here puts the supplier on the fourth row from 252, level with the
            // material-cost row in the left column.
            YPos += fonte.GetHeight(ev.Graphics);
            YPos += fonte.GetHeight(ev.Graphics);
            longueur = largeurTexte(Langue.GetChaine("Fournisseur"), fonte, g);
            g.DrawString(Langue.GetChaine("Fournisseur"), fonte, brosse, new Rectangle(350, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
            longueur = largeurTexte(texte, fonte, g);
            g.DrawString(texte, fonte, brosse, new Rectangle(500, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
            YPos += fonte.GetHeight(ev.Graphics);
            longueur = largeurTexte(Langue.GetChaine("NumeroReclamation"), fonte, g);
            g.DrawString(Langue.GetChaine("NumeroReclamation"), fonte, brosse, new Rectangle(350, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
            longueur = largeurTexte(appelListe.reclamation, fonte, g);
            g.DrawString(appelListe.reclamation, fonte, brosse, new Rectangle(500, (int)YPos, longueur, (int)fonte.GetHeight(ev.Graphics)));
            YPos += fonte.GetHeight(ev.Graphics);
            YPos += fonte.GetHeight(ev.Graphics);

            pen.Dispose();
        }

        /// <summary>
        /// Draws the description and follow-up boxes for the current page and returns true while
        /// follow-up text remains for another page. Despite the variable's name, lastPage is true
        /// when more text is left. laPage must already have been incremented by EnteteAppelService
        /// for this page.
        /// </summary>
        private bool DetailAppelService(PrintPageEventArgs ev, int id)
        {
            int longueur = 0;
            float YPos = 0;
            bool lastPage = false;
            int nombreChar=0, nombreLigne=0;
            string textPage = "";
            RENSATIX.Entites.AppelService appelListe = Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId(id);
            Graphics g = ev.Graphics;
            Font fonte = new Font("Arial", 10);
            SolidBrush brosse = new SolidBrush(Color.Black);
            Pen pen = new Pen(Color.Black);
            // On the first page (laPage up to 1) there are two boxes: the description starting at
            // y=345 and the follow-up starting at y=539. Later pages draw a single, taller
            // follow-up box.
            if (laPage <= 1)
            {
                g.DrawRectangle(pen, 0, 345, ev.PageBounds.Width - 50, 200);
                g.DrawRectangle(pen, 0, 539, ev.PageBounds.Width - 50, 410);
                longueur = largeurTexte(Langue.GetChaine("DescriptionAppel").ToUpper(), fonte, g);
                g.DrawString(Langue.GetChaine("DescriptionAppel").ToUpper(), fonte, brosse, new Rectangle(0, 347, longueur, (int)fonte.GetHeight(ev.Graphics)));
                longueur = largeurTexte(Langue.GetChaine("SuiviAppel").ToUpper(), fonte, g);
                g.DrawString(Langue.GetChaine("SuiviAppel").ToUpper(), fonte, brosse, new Rectangle(0, 547, longueur, (int)fonte.GetHeight(ev.Graphics)));
                if (appelListe.description != "")
                {
                    // The description is drawn into a rectangle 195 tall below its title. Any text
                    // that does not fit is not carried over to later pages; only the follow-up
                    // text is paginated.
                    YPos = fonte.GetHeight(ev.Graphics) + 350;
                    g.DrawString(appelListe.description, fonte, brosse, new Rectangle(10, (int)YPos, ev.PageBounds.Width - 60, 195));
                }
                // On the first page ceSuivi is reloaded from the record. Later pages continue from
                // whatever remainder the previous page left in this field.
                ceSuivi = appelListe.suivi;
                if (ceSuivi != "")
                {
                    SizeF layoutArea = new SizeF(ev.PageBounds.Width - 60, 340);
                    // MeasureString reports how many characters fit in an area the page width
                    // minus 60 wide and 340 tall, and exactly that many are drawn. For example, if
                    // 1200 of 2000 characters fit, 800 remain in ceSuivi and the method returns
                    // true.
                    g.MeasureString(ceSuivi, fonte, layoutArea, StringFormat.GenericTypographic, out nombreChar, out nombreLigne);
                    textPage = ceSuivi.Substring(0, nombreChar);
                    YPos = fonte.GetHeight(ev.Graphics) + 550;
                    g.DrawString(textPage, fonte, brosse, new Rectangle(10, (int)YPos, ev.PageBounds.Width - 60, 370));
                    ceSuivi = ceSuivi.Substring(nombreChar);
                    lastPage = ceSuivi.Length > 0;
                    longueur = textPage.Length;
                }
            }
            else
            {
                // A continuation page draws one box from y=339, 610 tall, with the follow-up title
                // at 347. The text is measured in a larger area, the page width minus 50 wide and
                // 540 tall.
                g.DrawRectangle(pen, 0, 339, ev.PageBounds.Width - 60, 610);
                longueur = largeurTexte(Langue.GetChaine("SuiviAppel").ToUpper(), fonte, g);
                g.DrawString(Langue.GetChaine("SuiviAppel").ToUpper(), fonte, brosse, new Rectangle(0, 347, longueur, (int)fonte.GetHeight(ev.Graphics)));
                SizeF layoutArea = new SizeF(ev.PageBounds.Width - 50, 540);
                g.MeasureString(ceSuivi, fonte, layoutArea, StringFormat.GenericTypographic, out nombreChar, out nombreLigne);
                textPage = ceSuivi.Substring(0, nombreChar);
                // When not all the text fits and the fitted part contains a space after its first
                // character, the cut moves back to the last space so that no word is split across
                // pages. For example, "the quick bro" becomes "the quick", and " brown..." is kept
                // for the next page, including its leading space.
                if (nombreChar < ceSuivi.Length && textPage.LastIndexOf(" ") > 0)
                {
                    textPage = textPage.Substring(0, textPage.LastIndexOf(" "));
                    nombreChar = textPage.Length;
                }
                YPos = fonte.GetHeight(ev.Graphics) + 350;
                g.DrawString(textPage, fonte, brosse, new Rectangle(10, (int)YPos, ev.PageBounds.Width - 60, 570));
                // The undrawn remainder is stored back in ceSuivi. The next call prints from
                // there, and an empty remainder makes the method return false.
                ceSuivi = ceSuivi.Substring(nombreChar);
                lastPage = ceSuivi.Length > 0;
                longueur = textPage.Length;
            }
            return lastPage;
        }
    }
}
