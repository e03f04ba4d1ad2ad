/*
 * Draws the printed pages of a repair slip and the header of the hourly service-call listing with
 * GDI+ calls on the page's Graphics, at fixed page coordinates. For a repair, a print handler is
 * expected to call EnteteReparation, then DetailReparation, then PiedReparation on each page. The
 * repair id comes from the member numero, and the detail rows resume at the member j, which
 * carries the position from one page to the next. Data comes from the Singleton database accessors
 * and from InfoCompagnie. Labels switch between French and English through Langue.IsAnglais.
 */
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Image = System.Drawing.Image;

namespace RENSATIX
{
    public partial class ImpressionAutre : PrintDocument
    {
        /// <summary>
        /// Draws the repair header: the logo, the company block, a barcode of the repair id, the
        /// customer and call references, the scheduled dates, the framed details box and the shaded
        /// column header for the detail rows. Each call increments laPage, so it must run exactly
        /// once per printed page.
        /// </summary>
        void EnteteReparation(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font Grand = new Font("Segoe UI", 10);
            Font Soul = new Font("Segoe UI", 10, FontStyle.Underline);
            Font moyen = new Font("Segoe UI", 9);
            Font moyenG = new Font("Segoe UI", 12, FontStyle.Bold);
            SolidBrush stringBrush = new SolidBrush(Color.Black);
            Pen pen = new Pen(Color.Black);

            System.Drawing.Text.PrivateFontCollection privateFonts = new System.Drawing.Text.PrivateFontCollection();
            // The barcode font is loaded from the params folder beside the executable; the Font
            // built from it at size 36 draws the barcode text.
            FontFamily family = LoadFontFamily(AppDomain.CurrentDomain.BaseDirectory + @"params\FREE3OF9.TTF", out privateFonts);
            Font font = new Font(family, 36);

            Image image;

            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;

            // Counts the pages; the header runs on each page, so this tracks the current page
            // number.
            laPage++;

            Entites.Parametre.InfoCompagnie infos = new Entites.Parametre.InfoCompagnie();
            // The repair is looked up by the member numero; all the repair-specific fields below
            // come from this object.
            Reparations reparation = Singleton.GetInstance.GetDatabase.GetAppelService.GetReparationParId(numero);

            // A stored logo is decompressed and converted to a Bitmap; if there is none, or
            // decompression or conversion throws, the bundled logo is used instead, so the header
            // always has an image.
            try
            {
                if (Singleton.GetInstance.SuccursaleActive.LogoCompagnie != null)
                    image = (Bitmap)new ImageConverter().ConvertFrom(Methodes.DeCompressByteArray(Singleton.GetInstance.SuccursaleActive.LogoCompagnie));
                else
                {
                    image = Properties.Resources.LogoRensatix;
                }
            }
            catch
            {
                image = Properties.Resources.LogoRensatix;
            }

            g.DrawImage(image, 10, 10, 200, 100);

            // The company lines stack at x=220 beside the 200-wide logo, one Grand.Height apart,
            // starting at y=20.
            g.DrawString(infos.Nom, Grand, stringBrush, new Rectangle(220, 20, 300, Grand.Height));
            g.DrawString(infos.GetAdresse(), Grand, stringBrush, new Rectangle(220, 20 + Grand.Height, 300, Grand.Height));
            bool testCanada = true;
            g.DrawString(Methodes.formatTelephone(infos.GetTelephonePrincipal(), ref testCanada), Grand, stringBrush, new Rectangle(220, 20 + Grand.Height * 2, 300, Grand.Height));
            g.DrawString(infos.SiteWeb, Grand, stringBrush, new Rectangle(220, 20 + Grand.Height * 3, 300, Grand.Height));
            g.DrawString(infos.Courriel, Grand, stringBrush, new Rectangle(220, 20 + Grand.Height * 4, 300, Grand.Height));

            // The asterisks are the start and stop characters that a 3-of-9 barcode font needs, so
            // the id scans; for id 1234 the string drawn is *1234*.
            g.DrawString("*" + reparation.IdReparation.ToString() + "*", font, stringBrush, new Rectangle(615, 0, 200, font.Height), stringFormat);
            // The title and the plain-text id sit below the barcode, their y derived from the
            // barcode font height so they never overlap it.
            g.DrawString(@"RÉPARATION/REPARATION", Grand, stringBrush, new Rectangle(615, font.Height + 5, 200, Grand.Height), stringFormat);
            g.DrawString(reparation.IdReparation.ToString(), moyenG, stringBrush, new Rectangle(615, font.Height + Grand.Height * 2, 200, moyenG.Height), stringFormat);

            // Two L-shaped corner marks frame the top of the customer address block, one at the
            // left margin and one 50 units in from the right page edge.
            g.DrawLine(pen, 10, 130, 60, 130);
            g.DrawLine(pen, 10, 130, 10, 180);

            g.DrawLine(pen, ev.PageBounds.Width - 50, 130, ev.PageBounds.Width - 100, 130);
            g.DrawLine(pen, ev.PageBounds.Width - 50, 130, ev.PageBounds.Width - 50, 180);

            // The service call linked to the repair supplies the delivery address, the reference,
            // the client, the representative and the call number drawn below.
            AppelService appelService = Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId(reparation.IdAppelService);
            //// Client
            g.DrawString(appelService.livraisonNom, moyen, stringBrush, new Rectangle(20, 140, 250, moyen.Height));
            g.DrawString(appelService.livraisonAdresse1, moyen, stringBrush, new Rectangle(20, 140 + moyen.Height, 250, moyen.Height));
            g.DrawString(appelService.livraisonAdresse2, moyen, stringBrush, new Rectangle(20, 140 + moyen.Height * 2, 250, moyen.Height));
            g.DrawString(appelService.livraisonAdresse3, moyen, stringBrush, new Rectangle(20, 140 + moyen.Height * 3, 250, moyen.Height));
            // Vertical separator between the address column (x 20–250) and the label column
            // starting at x=260.
            g.DrawLine(pen, 255, 150, 255, 150 + moyen.Height * 3);

            // The shaded band is filled before the column titles so the text lands on top of it;
            // it spans two line heights starting at row 16. With a line height of 18 it would
            // start at 140 + 288 = 428.
            LinearGradientBrush lgBrushTable = new LinearGradientBrush(new Rectangle(10, 140 + Grand.Height * 16, ev.PageBounds.Width - 50, Grand.Height * 2), Color.White, Color.LightGray, 90);
            g.FillRectangle(lgBrushTable,new Rectangle(10, 140 + Grand.Height * 16, ev.PageBounds.Width - 50, Grand.Height * 2) );
            // Labels in the middle column sit at x=260 with values at x=340; labels in the right
            // column sit at x=595 with values at x=715. The rows match the moyen.Height offsets
            // used for the values further down.
            if (Langue.IsAnglais())
            {
                g.DrawString("Reference", moyen, stringBrush, new Rectangle(260, 140 + moyen.Height, 100, moyen.Height));
                g.DrawString("Customer", moyen, stringBrush, new Rectangle(260, 140 + moyen.Height * 2, 100, moyen.Height));
                g.DrawString("Service call #", moyen, stringBrush, new Rectangle(595, 140 + moyen.Height, 100, moyen.Height));
                g.DrawString("Our rep.", moyen, stringBrush, new Rectangle(595, 140 + moyen.Height * 2, 100, moyen.Height));
                g.DrawString("Service prov.", moyen, stringBrush, new Rectangle(260, 140 + moyen.Height * 3, 100, moyen.Height));

                g.DrawString("PRODUCT/STOCK", Grand, stringBrush, new Rectangle(20, 140 + Grand.Height * 16, 200, Grand.Height));
                g.DrawString("DESCRIPTION", Grand, stringBrush, new Rectangle(150, 140 + Grand.Height * 16, 200, Grand.Height));
                g.DrawString("QTY", Grand, stringBrush, new Rectangle(470, 140 + Grand.Height * 16, 80, Grand.Height));
                g.DrawString("UM".ToUpper(), Grand, stringBrush, new Rectangle(510, 140 + Grand.Height * 16, 60, Grand.Height));
                // Given a rectangle two lines tall, this heading can wrap onto a second line
                // inside the shaded band.
                g.DrawString("DEDUCT FROM INVENTORY", Grand, stringBrush, new Rectangle(700, 140 + Grand.Height * 16, 100, Grand.Height * 2));

                g.DrawString("REPARATION DATE", Soul, stringBrush, new Rectangle(615, 140 + Grand.Height * 5, 200, Soul.Height), stringFormat);
            }
            else
            {
                g.DrawString("Référence", moyen, stringBrush, new Rectangle(260, 140 + moyen.Height, 100, moyen.Height));
                g.DrawString("Client", moyen, stringBrush, new Rectangle(260, 140 + moyen.Height * 2, 100, moyen.Height));
                g.DrawString("Fourn. service", moyen, stringBrush, new Rectangle(260, 140 + moyen.Height * 3, 100, moyen.Height));
                g.DrawString("No Appel de service", moyen, stringBrush, new Rectangle(595, 140 + moyen.Height, 120, moyen.Height));
                g.DrawString("Notre rep.", moyen, stringBrush, new Rectangle(595, 140 + moyen.Height * 2, 100, moyen.Height));

                g.DrawString("PRODUIT/STOCK", Grand, stringBrush, new Rectangle(20, 140 + Grand.Height * 16, 200, Grand.Height));
                g.DrawString("DESCRIPTION", Grand, stringBrush, new Rectangle(150, 140 + Grand.Height * 16, 200, Grand.Height));
                g.DrawString("QTÉ", Grand, stringBrush, new Rectangle(470, 140 + Grand.Height * 16, 80, Grand.Height));
                g.DrawString("UM".ToUpper(), Grand, stringBrush, new Rectangle(510, 140 + Grand.Height * 16, 60, Grand.Height));
                g.DrawString("DÉDUIT DE L'INVENTAIRE", Grand, stringBrush, new Rectangle(700, 140 + Grand.Height * 16, 100, Grand.Height * 2));
                g.DrawString("DATE DE RÉPARATION", Soul, stringBrush, new Rectangle(615, 140 + Grand.Height * 5, 200, Soul.Height), stringFormat);

            }

            // Dates are listed only when the repair has an assignation; each kept occurrence goes
            // on its own line under the date heading, starting at row 6.
            if (reparation.IdAssignation > 0)
            {
                int increment = 0;
                foreach (var occurenc in InstallationOccurence.GetLstOccurencesParAssignation(reparation.IdAssignation))
                {
                    // The occurrence status is mapped to a type number; occurrences numbered 5 or
                    // 6 are skipped and do not advance the line counter, so the listed dates stay
                    // contiguous.
                    int idStatut = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetNumeroParId(occurenc.Statut);
                    if (idStatut == 5 || idStatut == 6)
                        continue;

                    g.DrawString(occurenc.Date.ToLongDateString(), Grand, stringBrush, new Rectangle(615, 140 + Grand.Height * 6 + (Grand.Height * increment), 200, Grand.Height), stringFormat);
                    increment++;
                }

            }

            // The billing transaction is found by the call's reference; its reference is printed
            // only when one exists, otherwise the slot stays blank.
            Transaction transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(appelService.reference);
            if (transaction != null)
                g.DrawString(transaction.Reference.ToString(), moyen, stringBrush, new Rectangle(340, 140 + moyen.Height, 100, moyen.Height));

            //// Client
            Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(appelService.client);
            // Company clients show only their name, and people show first and last name. When no
            // client matches the number, the raw client number from the call is printed instead.
            if (client != null)
            {
                if (client.TypeDeClient == RENSATIX.Comptabilite.Client.TypeClient.compagnie)
                    g.DrawString(client.Nom, moyen, stringBrush, new Rectangle(340, 140 + moyen.Height * 2, 250, moyen.Height));
                else
                    g.DrawString(client.Prenom + " " + client.Nom, moyen, stringBrush, new Rectangle(340, 140 + moyen.Height * 2, 250, moyen.Height));
            }
            else
                g.DrawString(appelService.client, moyen, stringBrush, new Rectangle(340, 140 + moyen.Height * 2, 250, moyen.Height));

            // The service provider shows its display name when it is not blank, else its legal
            // name, and an empty string when the id matches no provider.
            Comptabilite.Fournisseur fournisseurService = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(reparation.IdFournService);
            g.DrawString(fournisseurService != null ? !String.IsNullOrWhiteSpace(fournisseurService.NomAffichage) ? fournisseurService.NomAffichage : fournisseurService.Nom : String.Empty, moyen, stringBrush, new Rectangle(340, 140 + moyen.Height * 3, 250, moyen.Height));
            // The representative name gets a two-line rectangle, so a long name wraps below its
            // label row.
            g.DrawString(Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerNomParId(appelService.representant), moyen, stringBrush, new Rectangle(715, 140 + moyen.Height * 2, 100, moyen.Height * 2));
            g.DrawLine(pen, 590, 150, 590, 150 + moyen.Height * 3);

            g.DrawString(appelService.numero.ToString(), moyen, stringBrush, new Rectangle(715, 140 + moyen.Height, 100, moyen.Height));
            //// DESCRIPTION
            g.DrawLine(pen, 10, 140 + Grand.Height * 5 - 2, 590, 140 + Grand.Height * 5 - 2);//Ligne 1
            g.DrawLine(pen, 10, 140 + Grand.Height * 5 - 2, 10, 140 + Grand.Height * 15);//Ligne 2
            g.DrawLine(pen, 590, 140 + Grand.Height * 5 - 2, 590, 140 + Grand.Height * 15);//Ligne 3
            g.DrawLine(pen, 10, 140 + Grand.Height * 15, 590, 140 + Grand.Height * 15);//Ligne 4

            // The repair details are drawn into a rectangle 565 wide and ten lines tall inside the
            // frame; DrawString wraps the text within it.
            g.DrawString(reparation.Details, moyen, stringBrush, new Rectangle(20, 140 + Grand.Height * 5, 565, Grand.Height * 10));

        }

        /// <summary>
        /// Draws the detail rows of the repair, starting at the member j, until the rows run out or
        /// the page is full. When the page is full, it sets HasMorePages and returns without
        /// advancing j, so the next page resumes at the row that did not fit.
        /// </summary>
        void DetailReparation(PrintPageEventArgs ev)
        {
            float y = 0;
            Graphics g = ev.Graphics;
            Font Grand = new Font("Segoe UI", 10);
            SolidBrush stringBrush = new SolidBrush(Color.Black);

            // The detail rows are reloaded on every page; j indexes into this list, so the list
            // order must be the same on each call.
            List<Entites.Reparations.Detail> lstDetail = Singleton.GetInstance.GetDatabase.GetAppelService.GetLstDtlParIdReparation(numero);
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Far;
            // Rows start two lines below the shaded header band (rows 16 and 17), which puts the
            // first row at row 18.
            y = 140 + Grand.Height * 18;

            bool anglais = Langue.IsAnglais();

            while (j < lstDetail.Count)
            {

                // The 830 limit is tested only before a row starts, so a row that begins at or
                // above 830 is drawn in full even when its description runs lower.
                if (y <= 830)
                {
                    // Each row resolves stock, then product, then unit of measure; the unit is
                    // optional and is skipped below when not found.
                    Stock stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(lstDetail[j].IdStock);
                    Produit produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParIdStck(stock.id);
                    Mesure mesure = Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParId(produit.uniteMesure);

                    // The row number printed is one-based (j + 1) in a 20-wide column at the left
                    // edge.
                    g.DrawString((j + 1).ToString().ToUpper(), Grand, stringBrush, new Rectangle(0, Convert.ToInt32(y), 20, (int)Grand.GetHeight(ev.Graphics)));
                    //// NUMERO
                    if (stock.numero > 0)
                        g.DrawString(stock.numero.ToString().ToUpper(), Grand, stringBrush, new Rectangle(20, Convert.ToInt32(y), 130, (int)Grand.GetHeight(ev.Graphics)));
                    else
                        g.DrawString(produit.numero.ToString().ToUpper(), Grand, stringBrush, new Rectangle(20, Convert.ToInt32(y), 130, (int)Grand.GetHeight(ev.Graphics)));
                    //// QUANTITÉ
                    g.DrawString(Methodes.DecimalToString(Convert.ToDecimal(lstDetail[j].Quantite)), Grand, stringBrush, new Rectangle(440, Convert.ToInt32(y), 60, Grand.Height), stringFormat);

                    // The French unit code is shown in French and CodeAn in English; nothing is
                    // drawn when no unit was found.
                    if (!anglais && mesure != null)
                        g.DrawString(mesure.Code.ToString().ToUpper(), Grand, stringBrush, new Rectangle(510, Convert.ToInt32(y), 40, (int)Grand.GetHeight(ev.Graphics)));
                    else if (anglais && mesure != null)
                        g.DrawString(mesure.CodeAn.ToUpper(), Grand, stringBrush, new Rectangle(510, Convert.ToInt32(y), 40, (int)Grand.GetHeight(ev.Graphics)));

                    // A check mark in the inventory column shows the item was deducted.
                    if (lstDetail[j].Deduit)
                        g.DrawString(@"✓".ToUpper(), Grand, stringBrush, new Rectangle(725, Convert.ToInt32(y), 20, (int)Grand.GetHeight(ev.Graphics)));


                    // The description is cut into pieces of 30 characters, each on its own 15-unit
                    // line. For a 70-character description that gives 30, 30 and 10 characters, so
                    // y grows by 45, plus the 15 added after the row.
                    if (!anglais)
                    {
                        bool breakDetail = false;
                        string tempDescription = produit.descriptionFr;
                        while (!breakDetail)
                        {
                            if (tempDescription.Length <= 30)
                            {
                                g.DrawString(tempDescription.ToUpper(), Grand, stringBrush, new Rectangle(150, Convert.ToInt32(y), 330, (int)Grand.GetHeight(ev.Graphics)));
                                y += 15;
                                breakDetail = true;
                            }
                            else
                            {
                                g.DrawString(tempDescription.Substring(0, 30), Grand, stringBrush, new Rectangle(150, Convert.ToInt32(y), 330, (int)Grand.GetHeight(ev.Graphics)));
                                tempDescription = tempDescription.Remove(0, 30);
                                y += 15;
                            }
                        }
                    }
                    else if (anglais)
                    {
                        //// DESCRIPTION
                        bool breakDetail = false;
                        string tempDescription = produit.descriptionAn;
                        while (!breakDetail)
                        {
                            if (tempDescription.Length <= 30)
                            {
                                g.DrawString(tempDescription.ToUpper(), Grand, stringBrush, new Rectangle(150, Convert.ToInt32(y), 330, (int)Grand.GetHeight(ev.Graphics)));
                                y += 15;
                                breakDetail = true;
                            }
                            else
                            {
                                g.DrawString(tempDescription.Substring(0, 30), Grand, stringBrush, new Rectangle(150, Convert.ToInt32(y), 330, (int)Grand.GetHeight(ev.Graphics)));
                                tempDescription = tempDescription.Remove(0, 30);
                                y += 15;
                            }
                        }
                    }
                }
                else
                {
                    // The row is not consumed here; j stays unchanged so this row is redrawn at
                    // the top of the next page.
                    ev.HasMorePages = true;
                    return;
                }
                j++;
                // Adds a 15-unit gap between rows, on top of the lines used by the description.
                y += 15;
            }
        }

        /// <summary>
        /// Draws the signature block at a fixed position near the bottom of the page. It has a
        /// "verified by" line at y=900 and the signature and date lines at y=950. Each caption is
        /// centered under its line.
        /// </summary>
        void PiedReparation(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font Grand = new Font("Segoe UI", 10);
            Font moyen = new Font("Segoe UI", 9, FontStyle.Italic);
            SolidBrush stringBrush = new SolidBrush(Color.Black);
            Pen pen = new Pen(Color.Black);

            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            // With LineAlignment Far, each caption sits at the bottom of its rectangle, which
            // starts Grand.Height - 11 below the line it labels.
            stringFormat.LineAlignment = StringAlignment.Far;
            StringFormat stringFormatR = new StringFormat();
            stringFormatR.Alignment = StringAlignment.Far;


            g.DrawLine(pen, 360, 950, 660, 950);
            if(Langue.IsAnglais())
                g.DrawString("Verified by", moyen, stringBrush, new Rectangle(20, 900 + (Grand.Height) - 11, 300, moyen.Height), stringFormat);
            else
                g.DrawString("Vérifié par", moyen, stringBrush, new Rectangle(20, 900 + (Grand.Height) - 11, 300, moyen.Height), stringFormat);

            g.DrawLine(pen, 20, 900, 320, 900);

            g.DrawString("Signature", moyen, stringBrush, new Rectangle(20, 950 + (Grand.Height) - 11, 300, moyen.Height), stringFormat);
            g.DrawLine(pen, 20, 950, 320, 950);

            g.DrawString("Date", moyen, stringBrush, new Rectangle(360, 950 + (Grand.Height) - 11, 300, moyen.Height), stringFormat);
        }

        #region Page des appels de service horaire

        /// <summary>
        /// Draws the header of the hourly service-call listing. It has the logo, the company lines,
        /// the centered date range, the optional provider, seller and client filters, and the ruled
        /// column titles. Y tracks the next free vertical position, and each drawn line adds the
        /// font's height for this Graphics.
        /// </summary>
        void EnteteHoraire(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font petit = new Font("Arial", 10);
            SolidBrush stringBrush = new SolidBrush(Color.Black);
            int test;
            String st = "";

            float Y = 20;

            string logo;
            string nomCompagnie;
            string adresse;
            string SiteWeb;
            string Courriel;
            String telephone;
            Image image;

            logo = Singleton.GetInstance.SuccursaleActive.LogoPrincipal;

            Entites.Parametre.InfoCompagnie infos = new Entites.Parametre.InfoCompagnie();
            nomCompagnie = infos.Nom;
            adresse = infos.GetAdresse();
            SiteWeb = infos.SiteWeb;
            Courriel = infos.Courriel;
            telephone = infos.GetTelephonePrincipal();
            #region Image
            try
            {
                if (Singleton.GetInstance.SuccursaleActive.LogoCompagnie != null)
                    image = (Bitmap)new ImageConverter().ConvertFrom(Methodes.DeCompressByteArray(Singleton.GetInstance.SuccursaleActive.LogoCompagnie));
                else
                {
                    image = Properties.Resources.LogoRensatix;
                }
            }
            catch
            {
                image = Properties.Resources.LogoRensatix;
            }
            // The logo here is 200 tall from y=10, so it ends at y=210.
            g.DrawImage(image, 10, 10, 200, 200);
            #endregion

            #region Info Compagnie
            g.DrawString(nomCompagnie, petit, stringBrush, new Rectangle(220, (int)Y, ev.PageBounds.Width - 220, (int)petit.GetHeight(ev.Graphics)));
            Y = Y + petit.GetHeight(ev.Graphics);
            g.DrawString(adresse, petit, stringBrush, new Rectangle(220, (int)Y, ev.PageBounds.Width - 220, (int)petit.GetHeight(ev.Graphics)));
            Y = Y + petit.GetHeight(ev.Graphics);
            g.DrawString(telephone, petit, stringBrush, new Rectangle(220, (int)Y, ev.PageBounds.Width - 220, (int)petit.GetHeight(ev.Graphics)));
            Y = Y + petit.GetHeight(ev.Graphics);
            g.DrawString(SiteWeb, petit, stringBrush, new Rectangle(220, (int)Y, ev.PageBounds.Width - 220, (int)petit.GetHeight(ev.Graphics)));
            Y = Y + petit.GetHeight(ev.Graphics);
            g.DrawString(Courriel, petit, stringBrush, new Rectangle(220, (int)Y, ev.PageBounds.Width - 220, (int)petit.GetHeight(ev.Graphics)));
            Y = Y + petit.GetHeight(ev.Graphics);
            #endregion

            Y = Y + petit.GetHeight(ev.Graphics);
            // The period comes from the members dateDebut and dateFin as day, full month name and
            // year, then is upper-cased as a whole.
            st = "Installations du " + dateDebut.ToString("dd MMMM yyyy") + " au " + dateFin.ToString("dd MMMM yyyy");
            st = st.ToUpper();
            // The measured width centers the title; with a page 850 wide and text 300 wide, it
            // starts at 425 - 150 = 275. The extra 50 on the rectangle width keeps the text from
            // wrapping.
            test = largeurTexte(st, petit, g);
            g.DrawString(st, petit, stringBrush, new Rectangle(ev.PageBounds.Width / 2 - test / 2, (int)Y, test + 50, (int)petit.GetHeight(ev.Graphics)));
            // Y jumps to 210, just under the logo, so the filter lines never overlap the image
            // however many company lines were drawn.
            Y = 210;
            // Each filter line is printed only when its filter is set: a nonzero provider id, a
            // nonzero seller id or a non-blank client number. The rectangle width reuses the
            // measured title width plus 50.
            if (IdFourniS != 0)
            {
                Comptabilite.Fournisseur FourniService = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(IdFourniS);
                g.DrawString("Fournisseur Service : " + (FourniService != null ? !String.IsNullOrWhiteSpace(FourniService.NomAffichage) ? FourniService.NomAffichage : FourniService.Nom : String.Empty), petit, stringBrush, new Rectangle(10, (int)Y, test + 50, (int)petit.GetHeight(ev.Graphics)));
                Y = Y + petit.GetHeight(ev.Graphics);
            }
            if (NumVendeur != 0)
            {
                Entites.Usager objVendeur = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(NumVendeur);
                g.DrawString("Vendeur : " + objVendeur.Prenom + " " + objVendeur.Nom, petit, stringBrush, new Rectangle(10, (int)Y, test + 50, (int)petit.GetHeight(ev.Graphics)));
                Y = Y + petit.GetHeight(ev.Graphics);
            }

            if (!string.IsNullOrWhiteSpace(NumClient))
            {
                Client objClient = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(NumClient.ToString());
                // An unknown client number is printed as is, instead of a name.
                g.DrawString("Client : " + (objClient != null ? objClient.Prenom + " " + objClient.Nom : NumClient), petit, stringBrush, new Rectangle(10, (int)Y, test + 50, (int)petit.GetHeight(ev.Graphics)));
                Y = Y + petit.GetHeight(ev.Graphics);
            }
            else
            {
                // With no client filter a blank line is still added, keeping some space above the
                // column titles.
                Y = Y + petit.GetHeight(ev.Graphics);
            }

            #region Ligne d'entête
            // One more blank line, then the column titles are drawn between two full-width rules,
            // and Y ends just below the lower rule.
            Y = Y + petit.GetHeight(ev.Graphics);
            Pen Trait = new Pen(Color.Black);
            g.DrawLine(Trait, 0, Y, ev.PageBounds.Width, Y);

            g.DrawString("Client", petit, stringBrush, new Rectangle(10, (int)Y, 150, (int)petit.GetHeight(ev.Graphics)));
            g.DrawString("NoRef", petit, stringBrush, new Rectangle(160, (int)Y, 210, (int)petit.GetHeight(ev.Graphics)));
            g.DrawString("Date", petit, stringBrush, new Rectangle(260, (int)Y, 370, (int)petit.GetHeight(ev.Graphics)));
            g.DrawString("Fournissseur service", petit, stringBrush, new Rectangle(420, (int)Y, 200, (int)petit.GetHeight(ev.Graphics)));
            // The status column is anchored 206 units from the right page edge, so it follows the
            // page width, while the other columns use fixed x positions.
            g.DrawString("Statut", petit, stringBrush, new Rectangle(ev.PageBounds.Width - 206, (int)Y, 200, (int)petit.GetHeight(ev.Graphics)));
            Y = Y + petit.GetHeight(ev.Graphics);
            g.DrawLine(Trait, 0, Y, ev.PageBounds.Width, Y);

            // The pen is disposed once both rules are drawn.
            Trait.Dispose();

            #endregion
        }

        #endregion
    }
}
