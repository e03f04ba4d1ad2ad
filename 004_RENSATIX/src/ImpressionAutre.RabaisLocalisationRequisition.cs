/*
 * Prints three report bodies onto pages of a PrintDocument: customer discounts, the locations of a
 * branch, and the lines of a requisition. Each report pairs a header method (EnteteRabais or
 * EnteteLocalisation) with a detail method. Each header draws the company logo, the contact lines,
 * a centred title, and column captions between two rules. The detail methods start at fixed
 * vertical offsets, so those offsets must stay below the header's lower rule. DetailLocalisation
 * and DetailRequisition carry a running index across PrintPage calls: the first through a ref
 * parameter, the second through the class field compteur. They ask for a new page by setting
 * HasMorePages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using RENSATIX.Entites;
using static RENSATIX.Entites.Requisitions;
using Image = System.Drawing.Image;

namespace RENSATIX
{
    public partial class ImpressionAutre : System.Drawing.Printing.PrintDocument
    {
        /// <summary>
        /// Draws the discount report header. An empty leClient gives a title for all customers;
        /// otherwise the customer is appended, e.g. "abc" gives the upper-cased localized title
        /// followed by " (ABC)". The captions Client, Nom, Cat. and Rabais sit at x 10, 100, 450
        /// and right-edged at 725, which matches the columns DetailRabais and DetailRabaisClient
        /// draw.
        /// </summary>
        private void EnteteRabais(System.Drawing.Printing.PrintPageEventArgs ev, string leClient)
        {
            System.Drawing.Graphics g = ev.Graphics;
            System.Drawing.Font f = new System.Drawing.Font("Arial", 10);
            System.Drawing.SolidBrush b = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            int il;
            string s = "";
            float ypos = 20;
            string strLogoPrincipal, strCompagnieNom, strCompagnieAdresse, strCompagnieTel, strCompagnieSite;
            string strCompagnieEmail = "";

            // strLogoPrincipal is read here but is not drawn; the printed logo comes from
            // LogoCompagnie below.
            strLogoPrincipal = Singleton.GetInstance.SuccursaleActive.LogoPrincipal;
            Image imprint;

            var infoCompagnie = new Parametre.InfoCompagnie();
            strCompagnieNom = infoCompagnie.Nom;
            strCompagnieAdresse = infoCompagnie.GetAdresse();
            strCompagnieTel = infoCompagnie.GetTelephonePrincipal();
            strCompagnieSite = infoCompagnie.SiteWeb;
            strCompagnieEmail = infoCompagnie.Courriel;

            // A missing branch logo, or one that fails to decompress or convert, falls back to the
            // embedded resource, so the header always has an image.
            try
            {
                if (Singleton.GetInstance.SuccursaleActive.LogoCompagnie is null)
                    imprint = Properties.Resources.LogoRensatix;
                else
                    imprint = (Bitmap)new ImageConverter().ConvertFrom(Methodes.DeCompressByteArray(Singleton.GetInstance.SuccursaleActive.LogoCompagnie));
            }
            catch (Exception)
            {
                imprint = Properties.Resources.LogoRensatix;
            }

            // The logo is scaled into a 200 by 100 box at the top left. The text column therefore
            // starts at x 220 and spans the rest of the page width.
            g.DrawImage(imprint, 10, 10, 200, 100);
            g.DrawString(strCompagnieNom, f, b, new Rectangle(220, (int)ypos, ev.PageBounds.Width - 220, (int)f.GetHeight(ev.Graphics)));
            ypos += f.GetHeight(ev.Graphics);
            g.DrawString(strCompagnieAdresse, f, b, new Rectangle(220, (int)ypos, ev.PageBounds.Width - 220, (int)f.GetHeight(ev.Graphics)));
            ypos += f.GetHeight(ev.Graphics);
            g.DrawString(strCompagnieTel, f, b, new Rectangle(220, (int)ypos, ev.PageBounds.Width - 220, (int)f.GetHeight(ev.Graphics)));
            ypos += f.GetHeight(ev.Graphics);
            g.DrawString(strCompagnieSite, f, b, new Rectangle(220, (int)ypos, ev.PageBounds.Width - 220, (int)f.GetHeight(ev.Graphics)));
            ypos += f.GetHeight(ev.Graphics);
            g.DrawString(strCompagnieEmail, f, b, new Rectangle(220, (int)ypos, ev.PageBounds.Width - 220, (int)f.GetHeight(ev.Graphics)));
            ypos += f.GetHeight(ev.Graphics);


            // Adds a blank line between the contact block and the title.
            ypos += f.GetHeight(ev.Graphics);
            if (leClient != "")
            {
                s = " (" + leClient.ToUpper() + ")";
            }
            s = Langue.GetChaine("RabaisAccordeClient").ToUpper() + s;
            il = largeurTexte(s, f, g);
            // Centres the title. For a page 850 wide and a title 200 wide, x = 425 - 100 = 325.
            g.DrawString(s, f, b, new Rectangle(ev.PageBounds.Width / 2 - il / 2, (int)ypos, il, (int)f.GetHeight(ev.Graphics)));
            ypos += f.GetHeight(ev.Graphics);

            ypos += f.GetHeight(ev.Graphics);

            // The pen is disposed at the end of the method, after both rules are drawn. The
            // caption row sits between those two rules.
            System.Drawing.Pen pp = new System.Drawing.Pen(System.Drawing.Color.Black);
            g.DrawLine(pp, 0, ypos, ev.PageBounds.Width, ypos);

            g.DrawString(Langue.GetChaine("Client"), f, b, new Rectangle(10, (int)ypos, 80, (int)f.GetHeight(ev.Graphics)));
            g.DrawString(Langue.GetChaine("Nom"), f, b, new Rectangle(100, (int)ypos, 380, (int)f.GetHeight(ev.Graphics)));
            g.DrawString("Cat.", f, b, new Rectangle(450, (int)ypos, 65, (int)f.GetHeight(ev.Graphics)));
            il = largeurTexte(Langue.GetChaine("Rabais"), f, g);
            // Right-aligns the caption on x 725. A caption 50 wide starts at 675, so it lines up
            // with the percentages in the detail rows.
            g.DrawString(Langue.GetChaine("Rabais"), f, b, new Rectangle(725 - il, (int)ypos, il, (int)f.GetHeight(ev.Graphics)));
            ypos += f.GetHeight(ev.Graphics);


            g.DrawLine(pp, 0, ypos, ev.PageBounds.Width, ypos);
            pp.Dispose();
        }

        /// <summary>
        /// Lists every discount header with its category lines on the current page. Nothing here
        /// sets HasMorePages, so a long list keeps drawing below the page bottom. Rows start at a
        /// fixed 170 rather than at the position where EnteteRabais ended.
        /// </summary>
        private void DetailRabais(System.Drawing.Printing.PrintPageEventArgs ev)
        {
            string strNom = "";
            string strDesc = "";
            double doub = 0;
            int il = 0;

            //Obtenir la liste des entetes de rabais à imprimer 


            List<RabaisEntete> listeRabaisEntete;

            // The list is copied so it can be indexed by position in the loop below.
            listeRabaisEntete = new List<RabaisEntete>(RabaisEntete.GetListeRabaisTous());

            List<Entites.Rabais> listeRabais;


            RENSATIX.Comptabilite.Client cli;



            System.Drawing.Graphics g = ev.Graphics;
            System.Drawing.Font f = new System.Drawing.Font("Arial", 10);
            System.Drawing.SolidBrush b = new System.Drawing.SolidBrush(System.Drawing.Color.Black);



            float ypos;
            ypos = 170;
            int xx;

            xx = listeRabaisEntete.Count();

            for (int i = 0; i <= xx - 1; i++)
            {
                // Looks up the customer by number. When no customer is found, the number itself is
                // printed as the name.
                if ((cli = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(listeRabaisEntete[i].Client, null, null)) != null)
                {
                    strNom = cli.Nom;
                }
                else
                {
                    strNom = listeRabaisEntete[i].Client;
                }



                //faire les linges des rabaisEntete en fonction des rabais

                ypos += f.GetHeight(ev.Graphics);
                // The customer number and name share a line with the header's first category; each
                // following category goes on its own line.
                g.DrawString(listeRabaisEntete[i].Client, f, b, new Rectangle(10, (int)ypos, 80, (int)f.GetHeight(ev.Graphics)));
                g.DrawString(strNom, f, b, new Rectangle(100, (int)ypos, 380, (int)f.GetHeight(ev.Graphics)));


                //Recupere liste des rabais de la categorie pour chaque divisions....
                listeRabais = new List<Rabais>(Rabais.GetListeRabaisParIdEntete(listeRabaisEntete[i].Id));
                int xy;
                xy = listeRabais.Count();
                for (int cpt = 0; cpt <= xy - 1; cpt++)
                {
                    // Pourcent is stored as a fraction, so 0.15 prints as 15 with the culture's
                    // "N" format plus " %".
                    doub = listeRabais[cpt].Pourcent * 100;

                    // Any failure while fetching the category, including a null result, leaves the
                    // description empty instead of stopping the page.
                    try
                    {
                        strDesc = Categorie.GetCategorieParId(listeRabais[cpt].Categorie).Desc0;
                    }
                    catch
                    {
                        strDesc = "";
                    }




                    g.DrawString(listeRabais[cpt].catCode, f, b, new Rectangle(450, (int)ypos, 65, (int)f.GetHeight(ev.Graphics)));



                    g.DrawString(strDesc, f, b, new Rectangle(500, (int)ypos, 65, (int)f.GetHeight(ev.Graphics)));
                    // The width is measured so the percentage ends at x 725, under the Rabais
                    // caption.
                    il = largeurTexte(doub.ToString("N") + " %", f, g);
                    g.DrawString(doub.ToString("N") + " %", f, b, new Rectangle(725 - il, (int)ypos, il, (int)f.GetHeight(ev.Graphics)));
                    // Each category line advances the position by one font height. A header with
                    // no categories still takes the line added before its customer.
                    ypos += f.GetHeight(ev.Graphics);

                }

            }
        }

        /// <summary>
        /// Single-customer variant of DetailRabais. It draws only the discount header found for
        /// leClient, starting at the same fixed 170. If no header exists, nothing is drawn under
        /// the title.
        /// </summary>
        private void DetailRabaisClient(System.Drawing.Printing.PrintPageEventArgs ev, string leClient)
        {
            string strNom = "";
            string strDesc = "";
            double doub = 0;
            int il = 0;

            RabaisEntete rab = RabaisEntete.GetRabaisEnteteParClient(leClient);

            if (rab != null)
            {
                List<Entites.Rabais> listeRabais;


                RENSATIX.Comptabilite.Client cli;

                // Falls back to the raw customer number as the name when the lookup returns null.
                if ((cli = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(leClient, null, null)) != null)
                {
                    strNom = cli.Nom;
                }
                else
                {
                    strNom = leClient;
                }

                System.Drawing.Graphics g = ev.Graphics;
                System.Drawing.Font f = new System.Drawing.Font("Arial", 10);
                System.Drawing.SolidBrush b = new System.Drawing.SolidBrush(System.Drawing.Color.Black);

                float ypos;
                ypos = 170;



                //faire les linges des rabaisEntete en fonction des rabais

                ypos += f.GetHeight(ev.Graphics);
                g.DrawString(rab.Client, f, b, new Rectangle(10, (int)ypos, 80, (int)f.GetHeight(ev.Graphics)));
                g.DrawString(strNom, f, b, new Rectangle(100, (int)ypos, 380, (int)f.GetHeight(ev.Graphics)));


                //Recupere liste des rabais de la categorie pour chaque divisions....
                listeRabais = new List<Rabais>(Rabais.GetListeRabaisParIdEntete(rab.Id));
                int xy;
                xy = listeRabais.Count();
                for (int cpt = 0; cpt <= xy - 1; cpt++)
                {
                    // Converts the stored fraction to a percentage, e.g. 0.075 becomes 7.5 and is
                    // formatted with two decimals under the usual "N" setting.
                    doub = listeRabais[cpt].Pourcent * 100;

                    // Any exception, including a missing category, yields an empty description.
                    try
                    {
                        strDesc = Categorie.GetCategorieParId(listeRabais[cpt].Categorie).Desc0;
                    }
                    catch
                    {
                        strDesc = "";
                    }




                    g.DrawString(listeRabais[cpt].catCode, f, b, new Rectangle(450, (int)ypos, 65, (int)f.GetHeight(ev.Graphics)));



                    g.DrawString(strDesc, f, b, new Rectangle(500, (int)ypos, 65, (int)f.GetHeight(ev.Graphics)));
                    il = largeurTexte(doub.ToString("N") + " %", f, g);
                    g.DrawString(doub.ToString("N") + " %", f, b, new Rectangle(725 - il, (int)ypos, il, (int)f.GetHeight(ev.Graphics)));
                    // Steps down one font height per category, so the lines stack under the
                    // customer row.
                    ypos += f.GetHeight(ev.Graphics);

                }
            }
        }

        /// <summary>
        /// Draws the location list header for the branch held in intSuccursale. The title and the
        /// branch name are centred on separate lines. The column captions are repeated twice so
        /// they sit over the left (0 to 380) and right (400 to 780) columns that DetailLocalisation
        /// fills.
        /// </summary>
        private void EnteteLocalisation(System.Drawing.Printing.PrintPageEventArgs ev)
        {
            System.Drawing.Graphics g = ev.Graphics;
            System.Drawing.Font f = new System.Drawing.Font("Arial", 10);
            System.Drawing.SolidBrush b = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            int il;
            string s = "";
            float ypos = 20;
            string strLogoPrincipal, strCompagnieNom, strCompagnieAdresse, strCompagnieTel, strCompagnieSite;
            string strCompagnieEmail = "";

            string strNomSuccursale;

            // The branch name comes from intSuccursale, while the logo below comes from the active
            // branch; the two can differ.
            strNomSuccursale = Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(intSuccursale);

            strLogoPrincipal = Singleton.GetInstance.SuccursaleActive.LogoPrincipal;
            Image imprint;

            var infoCompagnie = new Parametre.InfoCompagnie();
            strCompagnieNom = infoCompagnie.Nom;
            strCompagnieAdresse = infoCompagnie.GetAdresse();
            strCompagnieTel = infoCompagnie.GetTelephonePrincipal();
            strCompagnieSite = infoCompagnie.SiteWeb;
            strCompagnieEmail = infoCompagnie.Courriel;

            // Same logo fallback as EnteteRabais: a null or unreadable compressed logo uses the
            // embedded resource.
            try
            {
                if (Singleton.GetInstance.SuccursaleActive.LogoCompagnie is null)
                    imprint = Properties.Resources.LogoRensatix;
                else
                    imprint = (Bitmap)new ImageConverter().ConvertFrom(Methodes.DeCompressByteArray(Singleton.GetInstance.SuccursaleActive.LogoCompagnie));
            }
            catch (Exception)
            {
                imprint = Properties.Resources.LogoRensatix;
            }

            g.DrawImage(imprint, 10, 10, 200, 100);
            g.DrawString(strCompagnieNom, f, b, new Rectangle(220, (int)ypos, ev.PageBounds.Width - 220, (int)f.GetHeight(ev.Graphics)));
            ypos += f.GetHeight(ev.Graphics);
            g.DrawString(strCompagnieAdresse, f, b, new Rectangle(220, (int)ypos, ev.PageBounds.Width - 220, (int)f.GetHeight(ev.Graphics)));
            ypos += f.GetHeight(ev.Graphics);
            g.DrawString(strCompagnieTel, f, b, new Rectangle(220, (int)ypos, ev.PageBounds.Width - 220, (int)f.GetHeight(ev.Graphics)));
            ypos += f.GetHeight(ev.Graphics);
            g.DrawString(strCompagnieSite, f, b, new Rectangle(220, (int)ypos, ev.PageBounds.Width - 220, (int)f.GetHeight(ev.Graphics)));
            ypos += f.GetHeight(ev.Graphics);
            g.DrawString(strCompagnieEmail, f, b, new Rectangle(220, (int)ypos, ev.PageBounds.Width - 220, (int)f.GetHeight(ev.Graphics)));
            ypos += f.GetHeight(ev.Graphics);


            ypos += f.GetHeight(ev.Graphics);
            s = Langue.GetChaine("ListeLocalisation").ToUpper();
            il = largeurTexte(s, f, g);
            g.DrawString(s, f, b, new Rectangle(ev.PageBounds.Width / 2 - il / 2, (int)ypos, il, (int)f.GetHeight(ev.Graphics)));
            ypos += f.GetHeight(ev.Graphics);
            // The branch name is upper-cased and centred like the title above it.
            s = strNomSuccursale.ToUpper();
            il = largeurTexte(s, f, g);
            g.DrawString(s, f, b, new Rectangle(ev.PageBounds.Width / 2 - il / 2, (int)ypos, il, (int)f.GetHeight(ev.Graphics)));
            ypos += f.GetHeight(ev.Graphics);

            ypos += f.GetHeight(ev.Graphics);

            System.Drawing.Pen pp = new System.Drawing.Pen(System.Drawing.Color.Black);
            g.DrawLine(pp, 0, ypos, ev.PageBounds.Width, ypos);

            // This caption is chosen by language directly here rather than through
            // Langue.GetChaine.
            string strValInv = "Valeur en inventaire";
            if (Langue.IsAnglais())
                strValInv = "Inventory value";


            g.DrawString(Langue.GetChaine("Localisation"), f, b, new Rectangle(0, (int)ypos, 150, (int)f.GetHeight(ev.Graphics)));
            g.DrawString("Type", f, b, new Rectangle(200, (int)ypos, 400, (int)f.GetHeight(ev.Graphics)));
            il = largeurTexte(strValInv, f, g);
            // The inventory value caption is drawn only for users allowed to see product costs,
            // matching the condition in DetailLocalisation.
            if (Auth.Usager.Permissions.VoirCoutProduits)
                g.DrawString(strValInv, f, b, new Rectangle(380 - il, (int)ypos, il, (int)f.GetHeight(ev.Graphics)));

            g.DrawString(Langue.GetChaine("Localisation"), f, b, new Rectangle(400, (int)ypos, 150, (int)f.GetHeight(ev.Graphics)));
            g.DrawString("Type", f, b, new Rectangle(600, (int)ypos, 400, (int)f.GetHeight(ev.Graphics)));
            il = largeurTexte(strValInv, f, g);
            if (Auth.Usager.Permissions.VoirCoutProduits)
                g.DrawString(strValInv, f, b, new Rectangle(780 - il, (int)ypos, il, (int)f.GetHeight(ev.Graphics)));

            ypos += f.GetHeight(ev.Graphics);
            g.DrawLine(pp, 0, ypos, ev.PageBounds.Width, ypos);
            pp.Dispose();
        }

        /// <summary>
        /// Prints locations two per row, continuing from compteur. compteur is passed by ref, so
        /// the caller keeps the next index between PrintPage calls. Each call starts at y 180 in
        /// the left column. It returns with HasMorePages false once every location is printed.
        /// </summary>
        private void DetailLocalisation(System.Drawing.Printing.PrintPageEventArgs ev, ref int compteur)
        {
            System.Drawing.Graphics g = ev.Graphics;
            System.Drawing.Font f = new System.Drawing.Font("Times New Roman", 9);
            int ypos = 180;
            System.Drawing.SolidBrush b = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            // Gray brush used to shade alternate rows. The white pen is not used for drawing here.
            System.Drawing.SolidBrush ingris = new System.Drawing.SolidBrush(System.Drawing.Color.LightGray);
            System.Drawing.Pen pp = new System.Drawing.Pen(System.Drawing.Color.White);
            int il = 0;
            int valeur = 0;
            int valeur2 = 0;
            int ic = 0;
            bool estpaire = true;
            bool savoirStatutLigne = false;

            // The first list sets the order and the count. The second list only supplies inventory
            // values, matched by Id.
            List<Localisation> listeLocalsiation = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLstLocalisationsParSuccursale(intSuccursale, true, false);
            List<Localisation> listeLocalsiationPourAffichage = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLstLocalisationsPourAffichage(intSuccursale, Singleton.GetInstance.NonGestionInventaire);
            // Runs until a page break is requested; otherwise the method returns from inside the
            // loop.
            while (!ev.HasMorePages)
            {
                // An empty list, or an index already at the end, stops printing without drawing
                // anything.
                if (listeLocalsiation.Count == 0 || listeLocalsiation.Count == compteur)
                {
                    ev.HasMorePages = false;
                    return;
                }
                else
                {
                    Localisation laLoc = listeLocalsiation[compteur];
                    string strType = "";
                    if (laLoc.TypeDeLocalisation == Localisation.Type.commandePrepare)
                    {
                        // Only prepared-order locations get a type label; every other type prints
                        // an empty string.
                        strType = "Prép.";
                    }
                    string localisation = laLoc.Nom;
                    int locID = laLoc.Id;
                    string valeurInventaire = string.Empty;
                    // A location missing from the display list, or one whose value is not above
                    // zero, prints no value at all.
                    var localisationAffichage = listeLocalsiationPourAffichage.Find(l => l.Id == laLoc.Id);
                    if (localisationAffichage is object && localisationAffichage?.ValeurInventaire > 0)
                        valeurInventaire = localisationAffichage.ValeurInventaire.ToString("c2");


                    // Even positions open a new row in the left column, and the next entry fills
                    // the right column of that same row. Entries 0 and 1 share row 1, and entries
                    // 2 and 3 share row 2.
                    if (estpaire)
                    {
                        ypos += Convert.ToInt32(f.Height);
                        // Shading alternates per row: row 1 plain, row 2 gray, row 3 plain. The
                        // gray fill is drawn before the text so it stays behind it.
                        if (savoirStatutLigne)
                        {
                            g.FillRectangle(ingris, new Rectangle(0, ypos, ev.PageBounds.Width, f.Height));
                            savoirStatutLigne = false;
                        }
                        else
                        {
                            savoirStatutLigne = true;
                        }

                        // Left column: name at x 0, type at 200, value right-aligned to 380.
                        valeur = 0;
                        valeur2 = 200;
                        ic = 380;
                        estpaire = false;
                    }
                    else
                    {
                        // Right column: name at x 400, type at 600, value right-aligned to 780.
                        // ypos is not advanced, so the entry shares the row.
                        valeur = 400;
                        valeur2 = 600;
                        ic = 780;
                        estpaire = true;
                    }

                    il = largeurTexte(localisation, f, g);
                    g.DrawString(localisation, f, b, new Rectangle(valeur, ypos, il, Convert.ToInt32(f.Height)));

                    il = largeurTexte(strType, f, g);
                    g.DrawString(strType, f, b, new Rectangle(valeur2, ypos, il, Convert.ToInt32(f.Height)));

                    // The value is right-aligned by subtracting its measured width from the column
                    // edge ic.
                    il = largeurTexte(valeurInventaire, f, g);
                    if (Auth.Usager.Permissions.VoirCoutProduits)
                        g.DrawString(valeurInventaire, f, b, new Rectangle(ic - il, ypos, il, Convert.ToInt32(f.Height)));

                    // Advances the shared index before the page checks so the next call resumes
                    // after this entry.
                    compteur += 1;

                    // A break is requested near the bottom (980) only while at least two entries
                    // remain. With one entry left, it is drawn on this page. The break can fall
                    // after a left-column entry, and the next page then restarts in the left
                    // column.
                    if (ypos + f.Height >= 980 & compteur < listeLocalsiation.Count - 1)
                    {
                        ev.HasMorePages = true;
                    }

                    // After the last entry, the page is marked final and the method returns.
                    if (compteur > listeLocalsiation.Count - 1)
                    {
                        ev.HasMorePages = false;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Prints the lines of the requisition identified by numero. It resumes at the class field
        /// compteur, so successive PrintPage calls continue where the last page stopped. Each line
        /// shows its ordinal, item number, description, quantity, unit, extended cost, and any
        /// deductions by location.
        /// </summary>
        private void DetailRequisition(System.Drawing.Printing.PrintPageEventArgs ev)
        {
            float ypos = 0f;
            System.Drawing.Graphics g = ev.Graphics;
            System.Drawing.Font f = new System.Drawing.Font("Segoe UI", 10);
            System.Drawing.Font f2 = new System.Drawing.Font("Segoe UI", 8);
            System.Drawing.SolidBrush b = new System.Drawing.SolidBrush(System.Drawing.Color.Black);


            // The detail list is reloaded on every page, so compteur indexes into a freshly
            // fetched list each time.
            List<RequisitionDetail> listeRequisitionDetail = Singleton.GetInstance.GetDatabase.GetRequisition.GetLstDtlParIdRequisition(numero);

            // Far alignment right-justifies the quantity and amount inside their rectangles.
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Far;

            // The first line starts 18 font heights below y 140, under the header printed
            // elsewhere. For example, a font height of 17 gives 140 + 306 = 446.
            ypos = 140 + f.Height * 18;

            var isEnglish = Langue.IsAnglais();
            while (!ev.HasMorePages)
            {
                // Once every line is printed, the method returns with HasMorePages still false,
                // which ends the job.
                if (compteur >= listeRequisitionDetail.Count)
                    return;


                RequisitionDetail detailRequisition = listeRequisitionDetail[compteur];


                // Counts the deduction sub-lines drawn for this detail. The position step after
                // the description uses this count.
                int rowDeduit = 0;

                // The chain is stock, then product by stock id, then unit. A detail without stock
                // uses its own unit id instead, and with neither, no unit is drawn.
                Stock stock = null;
                if (detailRequisition.IdStock.HasValue)
                    stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(detailRequisition.IdStock.Value);

                Produit produit = null;
                if (stock != null)
                    produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParIdStck(stock.id);

                Mesure mesure = null;
                if (produit != null)
                    mesure = Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParId(produit.uniteMesure);
                else if (detailRequisition.IdUniteMesure.HasValue)
                    mesure = Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParId(detailRequisition.IdUniteMesure.Value);

                // Prints a 1-based line number, so compteur 0 shows "1".
                g.DrawString((compteur + 1).ToString().ToUpper(), f, b, new Rectangle(0, Convert.ToInt32(ypos), 40, (int)f.GetHeight(ev.Graphics)));


                // Prefers the stock number when it is positive and falls back to the product
                // number. If neither is available, the column stays blank.
                if (stock != null && stock.numero > 0)
                    g.DrawString(stock.numero.ToString().ToUpper(), f, b, new Rectangle(20, Convert.ToInt32(ypos), 130, (int)f.GetHeight(ev.Graphics)));
                else if (produit != null)
                    g.DrawString(produit.numero.ToString().ToUpper(), f, b, new Rectangle(20, Convert.ToInt32(ypos), 130, (int)f.GetHeight(ev.Graphics)));


                g.DrawString(detailRequisition.Quantite.DecimalToString(), f, b, new Rectangle(440, Convert.ToInt32(ypos), 60, f.Height), sf);

                if (mesure != null)
                    g.DrawString(mesure.Code.ToString().ToUpper(), f, b, new Rectangle(510, Convert.ToInt32(ypos), 40, (int)f.GetHeight(ev.Graphics)));
                // Extended cost is quantity times unit cost in currency format, e.g. 3 × 2.50
                // gives 7.50 under a two-decimal currency.
                g.DrawString((Convert.ToDecimal(detailRequisition.Quantite) * detailRequisition.Cout).ToString("C").ToUpper(), f, b, new Rectangle(610, Convert.ToInt32(ypos), 70, f.Height), sf);

                if (detailRequisition.Deduit)
                {

                    // Each deduction becomes one line at x 700 in the smaller font. Lines are
                    // spaced by the larger font's height from the row's top.
                    List<DetailDeduit> deduits = Singleton.GetInstance.GetDatabase.GetRequisition.GetLstDetailDeduit(detailRequisition.IdRequisitionDetail);

                    foreach (DetailDeduit deduit in deduits)
                    {
                        g.DrawString(Localisation.GetLocalisationNomParId(deduit.IdLocalisation) + " : " + deduit.Quantite.DecimalToString(), f2, b, new Rectangle(700, Convert.ToInt32(ypos) + f.Height * rowDeduit, 300, f2.Height));
                        rowDeduit += 1;
                    }

                }




                // The description follows the interface language. It uses the product text when a
                // product exists, or the detail's own text otherwise.
                if (!isEnglish)
                {
                    bool estPlein = false;
                    string description = produit != null ? produit.descriptionFr : detailRequisition.Description;

                    // Splits the description into 30-character chunks, each 15 units lower. A
                    // 70-character text prints 30, 30 and 10 characters and moves ypos down by 45.
                    // Only the final chunk is upper-cased.
                    while (estPlein == false)
                    {
                        if (description.Length <= 30)
                        {
                            g.DrawString(description.ToUpper(), f, b, new Rectangle(150, Convert.ToInt32(ypos), 330, (int)f.GetHeight(ev.Graphics)));

                            ypos += 15;
                            estPlein = true;
                        }
                        else
                        {
                            g.DrawString(description.Substring(0, 30), f, b, new Rectangle(150, Convert.ToInt32(ypos), 330, (int)f.GetHeight(ev.Graphics)));
                            description = description.Remove(0, 30);
                            ypos += 15;
                        }
                    }
                }
                else
                {
                    bool estPlein = false;
                    string description = produit != null ? produit.descriptionAn : detailRequisition.Description;
                    // English branch with the same 30-character chunking and 15-unit step as the
                    // French one.
                    while (estPlein == false)
                    {
                        if (description.Length <= 30)
                        {
                            g.DrawString(description.ToUpper(), f, b, new Rectangle(150, Convert.ToInt32(ypos), 330, (int)f.GetHeight(ev.Graphics)));
                            ypos += 15;
                            estPlein = true;
                        }
                        else
                        {
                            g.DrawString(description.Substring(0, 30), f, b, new Rectangle(150, Convert.ToInt32(ypos), 330, (int)f.GetHeight(ev.Graphics)));
                            description = description.Remove(0, 30);
                            ypos += 15;
                        }
                    }
                }


                compteur += 1;
                // Moves past the deducted-location sub-lines. The description loop already
                // advanced ypos by 15 per printed chunk, so only the extra sub-rows beyond the
                // first are added, plus a 15-point gap. With 3 deductions and a 16-point font: 16
                // * 2 + 15 = 47. With no deductions, no extra sub-row is added and a font height is
                // not taken back.
                ypos = ypos + f.Height * Math.Max(rowDeduit - 1, 0) + 15;

                // Below 770, a new page is requested only if lines remain. Otherwise the loop
                // continues, or returns at the top when the list is done.
                if (ypos > 770)
                    if (compteur < listeRequisitionDetail.Count)
                        ev.HasMorePages = true;
            }
        }
    }
}
