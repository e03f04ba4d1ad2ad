/*
 * Draws the header and footer blocks of printed pages onto the Graphics of a PrintPageEventArgs.
 * EnteteLandscape draws the branch or division identity (logo, name, address, phone, web site)
 * and, for measure documents, the title, number, info lines, a shaded band and the page number.
 * PiedDePage draws the shaded footer, a rule, the fine print and, for most callers, the printing
 * user. EnteteCommande looks up the supplier, draws the order-to and ship-to blocks and the
 * bilingual column headings. All three read instance state (appelePar, numero, page, commande,
 * idSuccursale) and the Singleton, so the caller must set these before a page is printed.
 */
using Google.Cloud.Storage.V1;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Windows.Forms;
using static RENSATIX.ImpTransaction;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;
using Province = RENSATIX.Comptabilite.Province;
using Image = System.Drawing.Image;

namespace RENSATIX
{
    public partial class ImpTransaction : PrintDocument
    {
        /// <summary>
        /// Draws the landscape header. Identity values start from the branch given by idSuccursale,
        /// or the active branch when it is 0. The company name replaces the branch name when
        /// ImpNomSociete is set. A division linked to the transaction can then override name,
        /// address, web site, phone and logo, field by field. Only the AppelePar.mesure case draws
        /// the right-hand block; other callers get the identity lines only.
        /// </summary>
        private void EnteteLandscape(PrintPageEventArgs ev)
        {
            // yPos tracks the next text line of the identity block and starts at 10, level with
            // the top of the logo.
            float yPos = 10f;
            Graphics graphics = ev.Graphics;
            Font font = new Font("Segoe UI", 10f);
            Font police11 = new Font("Segoe UI", 11f);
            Font policeGras18 = new Font("Segoe UI", 18f, FontStyle.Bold);
            Font police9 = new Font("Segoe UI", 9f);
            Font police8 = new Font("Segoe UI", 8f);
            PrivateFontCollection pfc;
            // The font family is loaded from params\FREE3OF9.TTF under the application base
            // directory; pfc receives the collection that holds it.
            FontFamily fontFamily = LoadFontFamily(AppDomain.CurrentDomain.BaseDirectory + "params\\FREE3OF9.TTF", out pfc);
            Font policeCodeBarres = new Font(fontFamily, 36f);
            SolidBrush brush = new SolidBrush(Color.Black);
            SolidBrush pinceauGrisClair = new SolidBrush(Color.LightGray);
            Pen pen = new Pen(Color.Black);
            // Centres each line horizontally in its box; only the document title and number use
            // it.
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            // nom and succursale are resolved by the same rule: 0 means the active branch, and any
            // other value is looked up by numero in LstSuccursales.
            string nom = ((idSuccursale != 0) ? Singleton.GetInstance.LstSuccursales.Find((Succursale s) => s.numero == idSuccursale) : Singleton.GetInstance.SuccursaleActive).nom;
            Succursale succursale;
            if (idSuccursale == 0)
            {
                succursale = Singleton.GetInstance.SuccursaleActive;
            }
            else
            {
                Singleton instance = Singleton.GetInstance;
                List<Succursale> source = instance.LstSuccursales;
                succursale = source.Find((Succursale s) => s.numero == idSuccursale);
            }
            // With ImpNomSociete on, the name from a new Parametre.InfoCompagnie replaces the
            // branch name; a division with ImprimerNomSurDocument can still override it below.
            if (Singleton.GetInstance.Parametre.ImpNomSociete)
            {
                var infoCompagnie = new Parametre.InfoCompagnie();
                nom = infoCompagnie.Nom;
            }
            string adresse = succursale.adresse;
            string telephone = succursale.GetTelephonePrincipal();
            string siteWeb = succursale.SiteWeb;
            // The default logo always comes from the active branch, even when idSuccursale names
            // another one. It is stored compressed and is decompressed, then converted to a
            // Bitmap. Any exception in this step is swallowed and leaves image null, so the header
            // prints without a logo.
            Image image = null;
            try
            {
                if (Singleton.GetInstance.SuccursaleActive.LogoCompagnie != null)
                {
                    image = (Bitmap)new ImageConverter().ConvertFrom(Methodes.DeCompressByteArray(Singleton.GetInstance.SuccursaleActive.LogoCompagnie));
                }
            }
            catch
            {
            }
            // The transaction is fetched by MesureSurface.IdTransaction and may be null; each
            // later use checks for that first.
            Transaction transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(MesureSurface.IdTransaction);
            Division division = null;
            // A division applies only when FacturationParDivision is on and the transaction
            // carries an IdDivision.
            if (Singleton.GetInstance.Parametre.FacturationParDivision && transaction != null && transaction.IdDivision.HasValue)
            {
                division = Singleton.GetInstance.GetDatabase.GetDivision.GetDivisionParID(transaction.IdDivision.Value);
            }
            if (division != null)
            {
                List<Division.Telephone> lstTelephonesParDivision = Singleton.GetInstance.GetDatabase.GetDivision.GetLstTelephonesParDivision(division.IdDivision);
                Province province = null;
                if (division.IdProvince.HasValue && division.IdProvince.Value > 0)
                {
                    province = Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(division.IdProvince.Value);
                }
                if (division.ImprimerNomSurDocument)
                {
                    nom = division.Nom;
                }
                // Each division field overrides only when it has text, so blank fields fall back
                // to the branch values. Example: a division with an address but no web site prints
                // its own address with the branch's site.
                if (!string.IsNullOrWhiteSpace(division.Adresse))
                {
                    adresse = division.Adresse;
                }
                if (!string.IsNullOrWhiteSpace(division.SiteWeb))
                {
                    siteWeb = division.SiteWeb;
                }
                // The first phone in the division's list wins; an empty list keeps the branch's
                // main phone.
                if (lstTelephonesParDivision.Count > 0)
                {
                    telephone = lstTelephonesParDivision[0].Numero;
                }
                // A division logo with bytes replaces the branch logo. This conversion is not
                // inside the try above, so its exceptions reach the caller.
                if (division.Logo != null && division.Logo.Length != 0)
                {
                    image = (Bitmap)new ImageConverter().ConvertFrom(Methodes.DeCompressByteArray(division.Logo));
                }
            }
            // The logo is scaled into a 200 by 100 box at (10,10); the text column starts at
            // x=220, just right of it.
            if (image != null)
            {
                graphics.DrawImage(image, 10, 10, 200, 100);
            }
            // Each identity line is boxed at police11 height, and text beyond the box width (440,
            // or 300 for the phone) is cut off. Example: the name sits at y=10 and the address at
            // 10 + GetHeight() + 2, so only the name gets the 2-unit gap.
            graphics.DrawString(nom.ToUpper(), police11, brush, new Rectangle(220, (int)yPos, 440, police11.Height));
            yPos += police11.GetHeight() + 2f;
            graphics.DrawString(adresse, police11, brush, new Rectangle(220, (int)yPos, 440, police11.Height));
            yPos += police11.GetHeight();
            graphics.DrawString("Téléphone/Phone : " + telephone, police11, brush, new Rectangle(220, (int)yPos, 300, police11.Height));
            yPos += police11.GetHeight();
            graphics.DrawString(siteWeb, police11, brush, new Rectangle(220, (int)yPos, 440, police11.Height));
            yPos += police11.GetHeight();
            // AppelePar.mesure is the only case, so any other value draws nothing more here.
            switch (appelePar)
            {
                case AppelePar.mesure:
                    {
                        // client stays null without a transaction, which drops the customer-number
                        // line.
                        Client client = null;
                        if (transaction != null)
                        {
                            client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transaction.IdClient);
                        }
                        // The document type and its number are centred in the 200-wide box from
                        // x=815 to 1015. The number drops two police11 lines below the title.
                        graphics.DrawString(appeleParToString().ToUpper() + "/" + appeleParToStringAn().ToUpper(), font, brush, new Rectangle(815, 20, 200, police11.Height), stringFormat);
                        graphics.DrawString(numero, policeGras18, brush, new Rectangle(815, 20 + police11.Height * 2, 200, policeGras18.Height), stringFormat);
                        // The provider is fetched by MesureSurface.IdFournisseurService. Its
                        // display name is preferred, falling back to Nom when it is blank.
                        Fournisseur fournisseurParId = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(MesureSurface.IdFournisseurService, false);
                        // The English and French branches draw the same lines at the same
                        // positions and differ only in their labels.
                        if (Langue.IsAnglais())
                        {
                            if (client != null)
                            {
                                // The info lines are laid out around y=125 in police8 rows. The
                                // customer sits one row above, at 125-h, then come provider at
                                // 125, appointment at 125+h, salesperson at 125+2h and print date
                                // at 125+3h. Leaving out the customer line does not shift the
                                // others.
                                graphics.DrawString("Customer number : " + client.Numero, police8, brush, new Rectangle(820, 125 - police8.Height, 300, police8.Height));
                            }
                            graphics.DrawString("Service provider : " + ((!string.IsNullOrWhiteSpace(fournisseurParId.NomAffichage)) ? fournisseurParId.NomAffichage : fournisseurParId.Nom), police8, brush, new Rectangle(820, 125, 300, police8.Height));
                            // The appointment label is drawn alone. Its date, when there is an
                            // occurrence, goes further right at x=900 on the same row.
                            graphics.DrawString("Appointment : ", police8, brush, new Rectangle(820, 125 + police8.Height, 300, police8.Height));
                            // The salesperson name is looked up from the transaction's
                            // IdUsagerVendeur; without a transaction it is an empty string.
                            graphics.DrawString("Salesperson : " + ((transaction != null) ? Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerNomParId(transaction.IdUsagerVendeur) : string.Empty), police8, brush, new Rectangle(820, 125 + police8.Height * 2, 300, police8.Height));
                            // ToLongDateString formats with the current culture, not with the
                            // language chosen by Langue.
                            graphics.DrawString("Printed on : " + DateTime.Now.ToLongDateString(), police8, brush, new Rectangle(820, 125 + police8.Height * 3, 300, police8.Height));
                        }
                        else
                        {
                            if (client != null)
                            {
                                graphics.DrawString("No de client : " + client.Numero, police8, brush, new Rectangle(820, 125 - police8.Height, 300, police8.Height));
                            }
                            graphics.DrawString("Fourn. de service : " + ((!string.IsNullOrWhiteSpace(fournisseurParId.NomAffichage)) ? fournisseurParId.NomAffichage : fournisseurParId.Nom), police8, brush, new Rectangle(820, 125, 300, police8.Height));
                            graphics.DrawString("Rendez-vous : ", police8, brush, new Rectangle(820, 125 + police8.Height, 300, police8.Height));
                            graphics.DrawString("Vendeur : " + ((transaction != null) ? Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerNomParId(transaction.IdUsagerVendeur) : string.Empty), police8, brush, new Rectangle(820, 125 + police8.Height * 2, 300, police8.Height));
                            graphics.DrawString("Imprimé le : " + DateTime.Now.ToLongDateString(), police8, brush, new Rectangle(820, 125 + police8.Height * 3, 300, police8.Height));
                        }
                        // Only a positive IdOccurence loads the installation occurrence, whose
                        // date fills the appointment row. Example: if police8.Height were 13, the
                        // date would be drawn at y=138.
                        if (MesureSurface.IdOccurence > 0)
                        {
                            InstallationOccurence installationOccurence = InstallationOccurence.GetOccurenceParId(MesureSurface.IdOccurence);
                            _ = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetNumeroParId(installationOccurence.Statut);
                            graphics.DrawString(installationOccurence.Date.ToLongDateString(), police8, brush, new Rectangle(900, 125 + police8.Height, 300, police8.Height));
                        }
                        // The band spans y=265 to 305. The 90-degree angle makes the gradient
                        // vertical, from white at the top to light gray, and the line marks its
                        // upper edge.
                        LinearGradientBrush degradeBandeau = new LinearGradientBrush(new Rectangle(20, 265, ev.PageBounds.Width - 30, 40), Color.White, Color.LightGray, 90f);
                        graphics.FillRectangle(degradeBandeau, new Rectangle(20, 265, ev.PageBounds.Width, 40));
                        graphics.DrawLine(pen, 21, 265, ev.PageBounds.Width - 30, 265);
                        // The page number sits in the last police8 line of the page bounds, at
                        // x=1000.
                        graphics.DrawString("Page : " + page, police8, brush, new Rectangle(1000, ev.PageBounds.Height - police8.Height, 100, police8.Height));
                        break;
                    }
            }
        }

        /// <summary>
        /// Draws the footer: a shaded strip from y=1000 to 1080 across the page width and a rule at
        /// y=900 from x=20 to 800. The fine print and the printer's name share one row at 1045 plus
        /// one font height. The fine print is left-aligned at x=17. The name is right-aligned
        /// (StringAlignment.Far) in a box that ends 50 units before the page's right edge.
        /// </summary>
        private void PiedDePage(PrintPageEventArgs ev)
        {
            Graphics graphics = ev.Graphics;
            // This 6-point italic font is used for both footer text lines.
            Font font = new Font("Segoe UI", 6f, FontStyle.Italic);
            Pen pen = new Pen(Color.Black);
            SolidBrush brush = new SolidBrush(Color.Black);
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Far;
            LinearGradientBrush degradePied = new LinearGradientBrush(new Rectangle(0, 1000, ev.PageBounds.Width, 80), Color.White, Color.LightGray, 90f);
            graphics.FillRectangle(degradePied, new Rectangle(0, 1000, ev.PageBounds.Width, 80));
            graphics.DrawLine(pen, 20, 900, 800, 900);
            graphics.DrawString(Methodes.ReportFooterFinePrints(), font, brush, new Rectangle(17, 1045 + font.Height, 600, font.Height));
            // Sales slips and invoices leave out the printed-by line; every other caller shows the
            // first and last name of the signed-in user from Auth.Usager.
            if (appelePar != AppelePar.bonDeVente && appelePar != AppelePar.facture)
            {
                if (Langue.IsAnglais())
                {
                    graphics.DrawString("Printed by : " + Auth.Usager.Prenom + " " + Auth.Usager.Nom, font, brush, new Rectangle(0, 1045 + font.Height, ev.PageBounds.Width - 50, font.Height), stringFormat);
                }
                else
                {
                    graphics.DrawString("Imprimé par : " + Auth.Usager.Prenom + " " + Auth.Usager.Nom, font, brush, new Rectangle(0, 1045 + font.Height, ev.PageBounds.Width - 50, font.Height), stringFormat);
                }
            }
        }

        /// <summary>
        /// Draws the purchase-order header for numeroFournisseur. The supplier it finds is stored
        /// in the instance field fournisseur and stays set after the call. The order is read from
        /// the commande field, so that field must be set first. It then draws the bilingual column
        /// headings. bonDeCommande and reception each add their own columns, and bonDeCommande
        /// returns right after adding its own.
        /// </summary>
        private void EnteteCommande(PrintPageEventArgs ev, string numeroFournisseur)
        {
            Graphics graphics = ev.Graphics;
            Font font = new Font("Segoe UI", 10f);
            Font police8 = new Font("Segoe UI", 8f);
            Font policeGras8 = new Font("Segoe UI", 8f, FontStyle.Bold);
            SolidBrush brush = new SolidBrush(Color.Black);
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Far;
            stringFormat.LineAlignment = StringAlignment.Far;
            fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(numeroFournisseur);
            List<Fournisseur.Telephone> lstTelephonesParFournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstTelephonesParFournisseur(fournisseur.IdFournisseur);
            // telephones has one slot per phone; a type that matches no case of the switch leaves
            // its slot null.
            string[] telephones = new string[lstTelephonesParFournisseur.Count];
            // dejaInit is passed by ref to every formatTelephone call, so each call sees the state
            // left by the one before it.
            bool dejaInit = false;
            for (int j = 0; j < lstTelephonesParFournisseur.Count; j++)
            {
                switch (lstTelephonesParFournisseur[j].TypeTelephone)
                {
                    case Parametre.TypeTelephone.fax:
                        telephones[j] = "Télécopieur/Fax : " + Methodes.formatTelephone(lstTelephonesParFournisseur[j].Numero, ref dejaInit);
                        break;
                    case Parametre.TypeTelephone.cellulaire:
                        telephones[j] = "Cellulaire/Mobile : " + Methodes.formatTelephone(lstTelephonesParFournisseur[j].Numero, ref dejaInit);
                        break;
                    case Parametre.TypeTelephone.telephone:
                        telephones[j] = "Téléphone/Phone : " + Methodes.formatTelephone(lstTelephonesParFournisseur[j].Numero, ref dejaInit);
                        break;
                    case Parametre.TypeTelephone.pagette:
                        telephones[j] = "Pagette/Pager : " + Methodes.formatTelephone(lstTelephonesParFournisseur[j].Numero, ref dejaInit);
                        break;
                }
            }
            graphics.DrawString("COMMANDÉ À/ORDER TO :", font, brush, new Rectangle(30, 155, 240, font.Height));
            graphics.DrawString(fournisseur.Nom.ToUpper(), font, brush, new Rectangle(50, 160 + font.Height, 365, font.Height));
            string adresseFournisseur = fournisseur.Adresse + Environment.NewLine + fournisseur.Ville + " (" + Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(fournisseur.IdProvince) + "), " + fournisseur.CodePostal;
            // The loop breaks at i=1, so only telephones[0] is appended. With no phones the block
            // holds just the address, city, province and postal code. A null first slot adds only
            // the newline, because concatenating null yields the other string.
            for (int i = 0; i < telephones.Length; i++)
            {
                if (i > 0)
                {
                    break;
                }
                adresseFournisseur = adresseFournisseur + Environment.NewLine + telephones[i];
            }
            // The address box is five font lines high under the supplier name, and any text past
            // that is cut off.
            graphics.DrawString(adresseFournisseur, font, brush, new Rectangle(50, 160 + font.Height * 2, 365, font.Height * 5));
            dejaInit = false;
            string ligneLivraison1 = string.Empty;
            string ligneLivraison2 = string.Empty;
            string ligneLivraison3 = string.Empty;
            // A stored delivery address for the order wins. Without one, the ship-to block falls
            // back to the company name and the address of the branch that placed the order,
            // matched by commande.IdSuccursale.
            CommandeFournisseur.AdresseLivraison adresseLivraison = Singleton.GetInstance.GetDatabase.GetCommande.GetAdresseLivraison(commande.Id);
            if (adresseLivraison == null)
            {
                var infoCompagnie = new Parametre.InfoCompagnie();
                Succursale succursale = Singleton.GetInstance.LstSuccursales.Find((Succursale s) => s.numero == commande.IdSuccursale);
                ligneLivraison1 = infoCompagnie.Nom.ToUpper();
                // A branch missing from the list leaves only the company name.
                if (succursale != null)
                {
                    // ligneLivraison2 is built as address, city, province and postal code, with
                    // all parts upper-cased except the city, which keeps its stored case.
                    ligneLivraison2 = succursale.adresse.ToUpper() + " " + succursale.Ville;
                    ligneLivraison3 = succursale.GetTelephonePrincipal().ToUpper();
                    ligneLivraison2 = ligneLivraison2 + ", " + Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(succursale.IdProvince).ToUpper();
                    ligneLivraison2 = ligneLivraison2 + " " + succursale.CodePostal.ToUpper();
                }
            }
            else
            {
                ligneLivraison1 = adresseLivraison.AdresseLivraison1;
                ligneLivraison2 = adresseLivraison.AdresseLivraison2;
                ligneLivraison3 = adresseLivraison.AdresseLivraison3;
            }
            graphics.DrawString("EXPÉDIÉ À/SHIPPED TO :", font, brush, new Rectangle(420, 155, 240, font.Height));
            // For warehouse pickup or carrier delivery, the block shows the shipping mode's text
            // in the current language instead of an address.
            if (commande.ModeExpedition == CommandeFournisseur.ModeDExpedition.cueilletteentrepot || this.commande.ModeExpedition == CommandeFournisseur.ModeDExpedition.livraisonHodTransporteur)
            {
                graphics.DrawString(CommandeFournisseur.ModeExpeditionToString(this.commande.ModeExpedition, Langue.IsAnglais()), font, brush, new Rectangle(440, 160 + font.Height, 400, font.Height * 2));
            }
            else
            {
                graphics.DrawString(ligneLivraison1, font, brush, new Rectangle(440, 160 + font.Height, 400, font.Height));
                // The second line gets a box two lines high so that a long address-and-city line
                // can wrap. The third line is placed four lines down to leave room for that.
                graphics.DrawString(ligneLivraison2, font, brush, new Rectangle(440, 160 + font.Height * 2, 400, font.Height * 2));
                graphics.DrawString(ligneLivraison3, font, brush, new Rectangle(440, 160 + font.Height * 4, 240, font.Height));
            }
            if (!string.IsNullOrWhiteSpace(this.commande.CommentaireExpedition))
            {
                // The shipping note is drawn in bold five font lines below y=160. It starts at
                // x=340, left of the ship-to column, and is 500 wide.
                graphics.DrawString("NOTE: " + this.commande.CommentaireExpedition, policeGras8, brush, new Rectangle(340, 160 + font.Height * 5, 500, font.Height));
            }
            // Each heading is two stacked lines at y=270: French on top and English below, in
            // police8.
            graphics.DrawString("CODE", police8, brush, new Rectangle(30, 270, 60, police8.Height));
            graphics.DrawString("DESCRIPTION", police8, brush, new Rectangle(30, 270 + police8.Height, 100, police8.Height));
            graphics.DrawString("NO. DE STOCK", police8, brush, new Rectangle(170, 270, 120, police8.Height));
            graphics.DrawString("STOCK NUMBER", police8, brush, new Rectangle(170, 270 + police8.Height, 120, police8.Height));
            graphics.DrawString("UM", police8, brush, new Rectangle(350, 270, 35, police8.Height));
            graphics.DrawString("MU", police8, brush, new Rectangle(350, 270 + police8.Height, 35, font.Height));
            graphics.DrawString("COMMANDÉ", police8, brush, new Rectangle(280, 270, 100, police8.Height));
            graphics.DrawString("ORDERED", police8, brush, new Rectangle(280, 270 + police8.Height, 90, police8.Height));
            graphics.DrawString("PRIX", police8, brush, new Rectangle(685, 270, 60, police8.Height));
            graphics.DrawString("PRICE", police8, brush, new Rectangle(685, 270 + police8.Height, 80, police8.Height));
            graphics.DrawString("MONTANT", police8, brush, new Rectangle(740, 270, 120, police8.Height));
            graphics.DrawString("AMOUNT", police8, brush, new Rectangle(740, 270 + police8.Height, 120, police8.Height));
            // Purchase orders add tag, expected-date and delivery-mode columns, then return, so
            // the reception columns never appear on them.
            if (appelePar == AppelePar.bonDeCommande)
            {
                graphics.DrawString("ÉTIQUETTE/TAG", police8, brush, new Rectangle(390, 270, 120, police8.Height));
                graphics.DrawString("PRÉVU LE/RECEPTION DATE", police8, brush, new Rectangle(390, 270 + police8.Height, 200, police8.Height));
                graphics.DrawString("MODE DE LIVRAISON", police8, brush, new Rectangle(545, 270, 200, police8.Height));
                graphics.DrawString("DELIVERY MODE", police8, brush, new Rectangle(545, 270 + police8.Height, 200, police8.Height));
                return;
            }
            // Receiving slips add received, total-received and to-come columns; any other caller
            // gets only the common headings.
            if (appelePar == AppelePar.reception)
            {
                graphics.DrawString("TOTAL REÇU", police8, brush, new Rectangle(515, 270, 90, police8.Height));
                graphics.DrawString("TOTAL REC.", police8, brush, new Rectangle(515, 270 + police8.Height, 100, police8.Height));
                graphics.DrawString("À VENIR", police8, brush, new Rectangle(600, 270, 120, police8.Height));
                graphics.DrawString("TO COME", police8, brush, new Rectangle(600, 270 + police8.Height, 120, police8.Height));
                graphics.DrawString("REÇU", police8, brush, new Rectangle(440, 270, 100, police8.Height));
                graphics.DrawString("RECEIVED", police8, brush, new Rectangle(440, 270 + police8.Height, 100, police8.Height));
            }
        }
    }
}
