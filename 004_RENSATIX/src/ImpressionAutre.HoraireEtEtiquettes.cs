/*
 * Draws, with GDI+ on PrintPage graphics, three kinds of output: a paged list of installation
 * occurrences over a date range, a merchandise return label and a shipping label. Static helpers
 * build an ImpressionAutre, set its printer, print and dispose it. The drawing methods read
 * instance state rather than parameters: date bounds, filters, the requisition, the transaction,
 * the delivery and the number to print. DetailHoraireDate keeps state across pages in occRendu and
 * PageIndex, so each later call resumes where the last stopped. Both labels stack text by
 * multiples of font heights and end with a barcode and a company or division name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Media;
using DevExpress.XtraReports.UI;
using RENSATIX.Comptabilite;
using Syncfusion.Shared;
using System.Windows.Forms.DataVisualization.Charting;
using InstallationOccurence = RENSATIX.Entites.InstallationOccurence;

namespace RENSATIX
{
    public partial class ImpressionAutre : PrintDocument
    {
        /// <summary>
        /// Draws one page of occurrence rows under the header from EnteteHoraire and returns true
        /// when a row did not fit, leaving occRendu at that row's index and PageIndex one higher.
        /// On the next call it starts from occRendu. When occRendu is 0 it starts from the first
        /// row. Rows for shipped or completed occurrences are shaded grey and get an X mark at the
        /// right edge.
        /// </summary>
        private bool DetailHoraireDate(PrintPageEventArgs ev)
        {
            float ligneY = 0;
            bool next = false;
            int occcNbrLigne = 0;
            // Subtracting dateDebut.Date rather than dateDebut makes the day count include a
            // partial first day. With dateDebut on the 3rd at 14:00 and dateFin on the 5th at
            // 09:00, the span is 2 days 9 hours, so Days is 2. The loop then queries the 3rd, 4th
            // and 5th.
            TimeSpan range = dateFin.Subtract(dateDebut.Date);
            List<Entites.InstallationOccurence> liste = new List<Entites.InstallationOccurence>();

            // The list is rebuilt from the database on every page. occRendu is only meaningful
            // while the same filters and dates return the rows in the same order.
            for (double date = 0; date <= range.Days; date++)
            {
                liste.AddRange(Entites.InstallationOccurence.GetListeOccurenceParDatePourImpression(dateDebut.AddDays(date), NumVendeur, IdFourniS, NumClient, triHoraire));
            }

            Graphics g = ev.Graphics;
            Font font = new Font("Arial", 10);

            SolidBrush sbBrush = new SolidBrush(Color.Black);
            // Takes the alpha channel of LightGray with a lighter grey of 235. sbGrayLight is
            // built from it, but the shading below uses sbGray.
            Color myColor = Color.FromArgb(Color.LightGray.A, 235, 235, 235);
            SolidBrush sbGray = new SolidBrush(Color.LightGray);
            SolidBrush sbGrayLight = new SolidBrush(myColor);

            Pen pen = new Pen(Color.Black);

            EnteteHoraire(ev);
            // The first row starts 230 units plus one line height down, leaving room for the
            // header that EnteteHoraire has just drawn.
            ligneY = font.GetHeight(ev.Graphics) + 230;
            if (occRendu == 0)
            {
                for (int i = 0; i < liste.Count; i++)
                {
                    // Each row takes two lines for the client and seller, plus one line per
                    // started block of 70 comment characters. A 150-character comment gives 2 + 2
                    // = 4, and the remainder of 10 adds one more, so 5 lines. An empty comment
                    // gives 2 lines.
                    occcNbrLigne = 2 + Convert.ToInt32(liste[i].Commentaire.Length / 70);
                    if (liste[i].Commentaire.Length % 70 != 0)
                        occcNbrLigne++;

                    // A row that would pass y = 950 is deferred to the next page. This fit test
                    // multiplies the bare line height, while the advance at the end of the loop
                    // adds 7 units of padding per line.
                    if ((ligneY + (font.GetHeight() * occcNbrLigne)) > 950)
                    {
                        // Records the first unprinted row so the next page restarts with it. The
                        // break leaves the rest of the list for later calls.
                        occRendu = i;
                        next = true;
                        PageIndex += 1;
                        break;
                    }

                    #region Ligne alternées
                    if (liste[i].Statut == (int)Entites.TypeEntite.Numerotation.expedie || liste[i].Statut == (int)Entites.TypeEntite.Numerotation.complete)
                    {
                        // The shaded box spans the row's full height, every line plus its 7-unit
                        // padding, from x = 10 to 45 units short of the right edge.
                        g.FillRectangle(sbGray, new Rectangle(10, (int)ligneY, ev.PageBounds.Width - 55, Convert.ToInt32((font.GetHeight() + 7) * occcNbrLigne)));
                        // This line and the next cross inside a box 75 units wide and one padded
                        // line tall at the right edge, forming an X over that part of the first
                        // line.
                        g.DrawLine(pen, ev.PageBounds.Width - 120, (int)ligneY + (font.GetHeight() + 7), ev.PageBounds.Width - 45, (int)ligneY);
                        g.DrawLine(pen, ev.PageBounds.Width - 45, (int)ligneY + (font.GetHeight() + 7), ev.PageBounds.Width - 120, (int)ligneY);
                    }
                    #endregion

                    #region Rangée1
                    // A row without NoClient puts FormatClient on the first line. Otherwise
                    // NoClient takes the first line and FormatClient moves to the second.
                    if (liste[i].NoClient == null)
                    {
                        g.DrawString(liste[i].FormatClient, font, sbBrush, new Rectangle(10, Convert.ToInt32(ligneY), 140, Convert.ToInt32(font.GetHeight() + 7)));
                    }
                    else
                    {
                        g.DrawString(liste[i].NoClient, font, sbBrush, new Rectangle(10, Convert.ToInt32(ligneY), 140, Convert.ToInt32(font.GetHeight() + 7)));
                        // Names longer than 18 characters are cut to their first 17. A
                        // 20-character name prints 17 characters, while an 18-character name
                        // prints whole.
                        if (liste[i].FormatClient.Length > 18)
                            g.DrawString(liste[i].FormatClient.Substring(0, 17), font, sbBrush, new Rectangle(10, Convert.ToInt32(ligneY + (font.GetHeight() + 7)), 140, Convert.ToInt32(font.GetHeight() + 7) * 2));
                        else
                            g.DrawString(liste[i].FormatClient, font, sbBrush, new Rectangle(10, Convert.ToInt32(ligneY + (font.GetHeight() + 7)), 140, Convert.ToInt32(font.GetHeight() + 7) * 2));
                    }


                    #endregion

                    g.DrawString(liste[i].FormatReference, font, sbBrush, new Rectangle(160, Convert.ToInt32(ligneY), 60, Convert.ToInt32(font.GetHeight() + 7)));
                    g.DrawString(liste[i].Date.ToString("dd-MM-yyyy"), font, sbBrush, new Rectangle(260, Convert.ToInt32(ligneY), 100, Convert.ToInt32(font.GetHeight() + 7)));
                    // The status text is placed left of the right margin by an offset that grows
                    // with the length of DateChangement's text, 7 units per character. With a
                    // 19-character date string it starts at page width minus 213. The rectangle
                    // width of page width minus 80 lets the text run to the page edge.
                    g.DrawString(Entites.InstallationOccurence.ToStringStatut(liste[i].Statut), font, sbBrush, new Rectangle(ev.PageBounds.Width - (80 + liste[i].DateChangement.ToString().Length * 7), Convert.ToInt32(ligneY), ev.PageBounds.Width - 80, Convert.ToInt32(font.GetHeight() + 7)));

                    // Rows whose seller formats as "0" leave the seller spot on the second line
                    // blank.
                    if (liste[i].FormatVendeur != "0")
                        g.DrawString(liste[i].FormatVendeur, font, sbBrush, new Rectangle(260, Convert.ToInt32(ligneY + (font.GetHeight() + 7)), 150, Convert.ToInt32(font.GetHeight() + 7)));

                    // Moves down by the full row height, padding included. A 5-line row at a
                    // 16-unit font height advances 115 units.
                    ligneY += (font.GetHeight() + 7) * occcNbrLigne;
                }
            }
            else
            {
                // Same drawing as the first-page branch, resuming at the row that did not fit on
                // the previous page.
                for (int i = occRendu; i < liste.Count; i++)
                {
                    occcNbrLigne = 2 + Convert.ToInt32(liste[i].Commentaire.Length / 70);
                    if (liste[i].Commentaire.Length % 70 != 0)
                        occcNbrLigne++;

                    if ((ligneY + (font.GetHeight() * occcNbrLigne)) > 950)
                    {
                        occRendu = i;
                        next = true;
                        PageIndex += 1;
                        break;
                    }
                    #region Ligne alternées
                    if (liste[i].Statut == (int)Entites.TypeEntite.Numerotation.expedie || liste[i].Statut == (int)Entites.TypeEntite.Numerotation.complete)
                    {
                        g.FillRectangle(sbGray, new Rectangle(10, (int)ligneY, ev.PageBounds.Width - 55, Convert.ToInt32((font.GetHeight() + 7) * occcNbrLigne)));
                        g.DrawLine(pen, ev.PageBounds.Width - 120, (int)ligneY + (font.GetHeight() + 7), ev.PageBounds.Width - 45, (int)ligneY);
                        g.DrawLine(pen, ev.PageBounds.Width - 45, (int)ligneY + (font.GetHeight() + 7), ev.PageBounds.Width - 120, (int)ligneY);
                    }
                    #endregion

                    #region Rangée1
                    if (liste[i].NoClient == null)
                    {
                        g.DrawString(liste[i].FormatClient, font, sbBrush, new Rectangle(10, Convert.ToInt32(ligneY), 140, Convert.ToInt32(font.GetHeight() + 7)));
                    }
                    else
                    {
                        g.DrawString(liste[i].NoClient, font, sbBrush, new Rectangle(10, Convert.ToInt32(ligneY), 140, Convert.ToInt32(font.GetHeight() + 7)));
                        if (liste[i].FormatClient.Length > 18)
                            g.DrawString(liste[i].FormatClient.Substring(0, 17), font, sbBrush, new Rectangle(10, Convert.ToInt32(ligneY + (font.GetHeight() + 7)), 140, Convert.ToInt32(font.GetHeight() + 7) * 2));
                        else
                            g.DrawString(liste[i].FormatClient, font, sbBrush, new Rectangle(10, Convert.ToInt32(ligneY + (font.GetHeight() + 7)), 140, Convert.ToInt32(font.GetHeight() + 7) * 2));
                    }


                    #endregion

                    g.DrawString(liste[i].FormatReference, font, sbBrush, new Rectangle(160, Convert.ToInt32(ligneY), 60, Convert.ToInt32(font.GetHeight() + 7)));
                    g.DrawString(liste[i].Date.ToString("dd-MM-yyyy"), font, sbBrush, new Rectangle(260, Convert.ToInt32(ligneY), 100, Convert.ToInt32(font.GetHeight() + 7)));
                    // On resumed pages the status column sits at a fixed 227 units from the right
                    // edge instead of the offset based on date length used on the first page.
                    g.DrawString(Entites.InstallationOccurence.ToStringStatut(liste[i].Statut), font, sbBrush, new Rectangle(ev.PageBounds.Width - 227, Convert.ToInt32(ligneY), ev.PageBounds.Width - 80, Convert.ToInt32(font.GetHeight() + 7)));

                    if (liste[i].FormatVendeur != "0")
                        g.DrawString(liste[i].FormatVendeur, font, sbBrush, new Rectangle(260, Convert.ToInt32(ligneY + (font.GetHeight() + 7)), 150, Convert.ToInt32(font.GetHeight() + 7)));

                    ligneY += (font.GetHeight() + 7) * occcNbrLigne;
                }
            }
            // True means rows remain, and occRendu and PageIndex already point at the next one.
            return next;
        }



        /// <summary>
        /// Print runs the whole PrintPage cycle before returning, so disposing right after it is
        /// done once every page is drawn. Numero, retour and texte go to the constructor unchanged.
        /// </summary>
        public static void PrintDocument(ObjetImprime Objet, PrinterSettings ps, int numero, int retour, string texte)
        {
            ImpressionAutre test = new ImpressionAutre(Objet, ps, numero, retour, texte);
            test.PrinterSettings = ps;
            test.Print();
            test.Dispose();
        }

        public static void PrintDocument(ObjetImprime Objet, PrinterSettings ps, int laSuccursale)
        {
            // This constructor takes only the printer name, so the full settings are assigned
            // afterwards for Print to use.
            ImpressionAutre test = new ImpressionAutre(Objet, ps.PrinterName, laSuccursale);
            test.PrinterSettings = ps;
            test.Print();
            test.Dispose();
        }

        public static void PrintDocumentFact(ObjetImprime Objet, PrintDocument ps, System.Windows.Forms.DataGridView t, Entites.Transactionsss transactionClient, double coutMateriaux, double prixMateriaux, double coutInstallations, double prixInstallations, bool inclureExtra)
        {
        }

        public static void PrintDocument(ObjetImprime Objet, PrinterSettings ps, string NumClient, int NumVendeur, int idFourni, int tri, int retour, string texte, DateTime dateDebut, DateTime dateFin)
        {
            // The constructor receives idFourni before NumVendeur, the reverse of this method's
            // parameter order. Keep the two orders matched to the constructor's signature when
            // editing.
            ImpressionAutre test = new ImpressionAutre(Objet, ps.PrinterName, NumClient, idFourni, NumVendeur, tri, retour, texte, dateDebut, dateFin);
            test.PrinterSettings = ps;
            test.Print();
            test.Dispose();
        }

        /// <summary>
        /// Draws a return label for requiEtiquette. Vertically, it stacks a header band (title left
        /// of a divider, requisition number right of it), four ship-from lines, a white-on-black
        /// R.M.A. bar, the product count, a barcode of the number and a company or division name.
        /// Each vertical position is the header height 30 + 2 × NORM height, plus one NORM line,
        /// plus multiples of the SMALL height.
        /// </summary>
        void EtiquetteDeRetour(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font SMALL_FONT = new Font("Segoe UI", 20);
            Font NORM_FONT = new Font("Segoe UI", 22);
            Font BIG_FONT = new Font("Segoe UI", 32, FontStyle.Bold);

            Pen penBlack = new Pen(Color.Black);
            SolidBrush sbBlack = new SolidBrush(Color.Black);
            SolidBrush sbWhite = new SolidBrush(Color.White);

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;

            if (Langue.IsAnglais())
            {
                // The English title uses a 19-point font in a box two SMALL lines tall, while the
                // French title uses NORM_FONT. Both stay within the 10 to 210 band left of the
                // divider.
                g.DrawString("MERCHANDISE RETURN", new Font("Segoe UI", 19), sbBlack, new Rectangle(10, 30, 200, SMALL_FONT.Height * 2));

                // The product count is read from the database for the requisition and centred
                // across the page on the sixth SMALL line below the address block's start, just
                // under the R.M.A. bar.
                g.DrawString("Number of product : " + Entites.Singleton.GetInstance.GetDatabase.GetRequisition.GetNbreProduit(requiEtiquette.IdRequisition).ToString(), SMALL_FONT, sbBlack, new Rectangle(0, 30 + NORM_FONT.Height * 2 + NORM_FONT.Height + SMALL_FONT.Height * 6, ev.PageBounds.Width, SMALL_FONT.Height), format);
            }
            else
            {
                g.DrawString("BON DE RETOUR", NORM_FONT, sbBlack, new Rectangle(10, 30, 200, NORM_FONT.Height * 2));

                g.DrawString("Nombre de produit : " + Entites.Singleton.GetInstance.GetDatabase.GetRequisition.GetNbreProduit(requiEtiquette.IdRequisition).ToString(), SMALL_FONT, sbBlack, new Rectangle(0, 30 + NORM_FONT.Height * 2 + NORM_FONT.Height + SMALL_FONT.Height * 6, ev.PageBounds.Width, SMALL_FONT.Height), format);
            }

            // The vertical divider at x = 190 runs from the top of the page to the header's bottom
            // edge, splitting the title from the number.
            g.DrawLine(penBlack, 190, 0, 190, 30 + NORM_FONT.Height * 2);
            // The requisition number is centred in the space right of the divider, 5 units lower
            // than the title.
            g.DrawString(requiEtiquette.Numero.ToString(), BIG_FONT, sbBlack, new Rectangle(190, 35, ev.PageBounds.Width - 190, BIG_FONT.Height), format);

            // The horizontal rule closes the header band. Every later y position is computed from
            // this same 30 + 2 × NORM height.
            g.DrawLine(penBlack, 0, 30 + NORM_FONT.Height * 2, ev.PageBounds.Width, 30 + NORM_FONT.Height * 2);
            // The four Expedie lines follow one blank NORM line below the header, one SMALL line
            // each, centred.
            g.DrawString(requiEtiquette.Expedie1, SMALL_FONT, sbBlack, new Rectangle(0, 30 + NORM_FONT.Height * 2 + NORM_FONT.Height, ev.PageBounds.Width, SMALL_FONT.Height), format);
            g.DrawString(requiEtiquette.Expedie2, SMALL_FONT, sbBlack, new Rectangle(0, 30 + NORM_FONT.Height * 2 + NORM_FONT.Height + SMALL_FONT.Height, ev.PageBounds.Width, SMALL_FONT.Height), format);
            g.DrawString(requiEtiquette.Expedie3, SMALL_FONT, sbBlack, new Rectangle(0, 30 + NORM_FONT.Height * 2 + NORM_FONT.Height + SMALL_FONT.Height * 2, ev.PageBounds.Width, SMALL_FONT.Height), format);
            g.DrawString(requiEtiquette.Expedie4, SMALL_FONT, sbBlack, new Rectangle(0, 30 + NORM_FONT.Height * 2 + NORM_FONT.Height + SMALL_FONT.Height * 3, ev.PageBounds.Width, SMALL_FONT.Height), format);

            // The R.M.A. text is measured first so the black bar behind it is exactly as wide as
            // the text. With a 400-wide page and text 180 wide, the bar starts at 200 − 90 = 110.
            SizeF size = g.MeasureString("R.M.A. : " + requiEtiquette.NoRetour, SMALL_FONT);
            g.FillRectangle(sbBlack, new Rectangle(Convert.ToInt32(ev.PageBounds.Width / 2 - size.Width / 2), 30 + NORM_FONT.Height * 2 + NORM_FONT.Height + SMALL_FONT.Height * 5, Convert.ToInt32(size.Width), SMALL_FONT.Height));
            // White text over the black bar reads as reversed. The text is centred over the whole
            // page width, so it lines up with the bar centred above.
            g.DrawString("R.M.A. : " + requiEtiquette.NoRetour, SMALL_FONT, sbWhite, new Rectangle(0, 30 + NORM_FONT.Height * 2 + NORM_FONT.Height + SMALL_FONT.Height * 5, ev.PageBounds.Width, SMALL_FONT.Height), format);

            PrivateFontCollection fonts = new PrivateFontCollection();
            // Loads the barcode font from the params folder beside the application, reading it
            // again on every label drawn.
            FontFamily Robotofamily = LoadFontFamily(AppDomain.CurrentDomain.BaseDirectory + "params\\FREE3OF9.TTF", out fonts);
            Font PE_FONT = new Font(Robotofamily, 72);

            // The asterisks around the number are the start and stop characters that 3-of-9
            // barcode fonts expect, so a scanner reads the number alone.
            g.DrawString("*" + requiEtiquette.Numero.ToString() + "*", PE_FONT, sbBlack, new Rectangle(0, 30 + NORM_FONT.Height * 2 + NORM_FONT.Height + SMALL_FONT.Height * 9, ev.PageBounds.Width, PE_FONT.Height), format);

            // The company's details are read fresh for each label. Its name is the default printed
            // under the barcode.
            Entites.Parametre.InfoCompagnie laCompagnie = new Entites.Parametre.InfoCompagnie(null, null, true);
            string compagnieNom = laCompagnie.Nom;

            Entites.Division division = null;
            // A division name replaces the company name only when billing is by division and a
            // transaction is attached. A transaction without a division keeps the company name.
            if (requiEtiquette.IdTransaction > 0 && Entites.Singleton.GetInstance.Parametre.FacturationParDivision)
            {
                // The transaction is fetched only to learn its division. The label itself prints
                // no other transaction data.
                Entites.Transaction trans = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(requiEtiquette.IdTransaction);
                division = trans.IdDivision.HasValue ? Entites.Singleton.GetInstance.GetDatabase.GetDivision.GetDivisionParID(trans.IdDivision.Value) : null;
                if (division != null && division.ImprimerNomSurDocument) compagnieNom = division.Nom;
            }

            // The name sits right under the barcode, using the barcode font's height to clear it.
            g.DrawString(compagnieNom, SMALL_FONT, sbBlack, new Rectangle(0, 30 + NORM_FONT.Height * 2 + NORM_FONT.Height + SMALL_FONT.Height * 9 + PE_FONT.Height, ev.PageBounds.Width, SMALL_FONT.Height), format);
        }


        /// <summary>
        /// Draws a shipping label for the current delivery number strNumero. It stacks, from top to
        /// bottom, a title, the large number, the client name, the ship-to address, an optional
        /// location, product and pallet counts, a dated line, the salesperson, a barcode and a
        /// company or division name. Client, location, delivery, occurrence and salesperson are
        /// each read from the database while drawing.
        /// </summary>
        void EtiquetteLivraison(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font MID_FONT = new Font("Segoe UI", 14);
            Font BOLD_SMALL_FONT = new Font("Segoe UI", 14, FontStyle.Bold);
            Font BOLD_BIG_FONT = new Font("Segoe UI", 20, FontStyle.Bold);
            Font HUGE_FONT = new Font("Segoe UI", 42, FontStyle.Bold);
            Font HUGE_FONT2 = new Font("Segoe UI", 54, FontStyle.Bold);

            Pen penBlack = new Pen(Color.Black);
            SolidBrush sbBlack = new SolidBrush(Color.Black);
            SolidBrush sbWhite = new SolidBrush(Color.White);

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;

            Comptabilite.Client client = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transaction.IdClient);

            // The location text prints only when it is not blank, so a delivery with no prepared
            // location has no location line.
            string emplacement = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.EmplacementPrepareToString(livraison.IdLivraison);

            if (Langue.IsAnglais())
            {
                g.DrawString("Shipping label", BOLD_BIG_FONT, sbBlack, new Rectangle(0, 10, ev.PageBounds.Width, BOLD_BIG_FONT.Height), format);

                // Counts go three BOLD_BIG lines plus nine MID lines below 30 with one BOLD_BIG
                // line added, one BOLD_BIG line below the location line.
                g.DrawString(Entites.Livraisons.GetNbreProduitParNumero(strNumero).ToString() + " Product(s), " + nbrePalette.ToString() + " Pallet(s)", MID_FONT, sbBlack, new Rectangle(0, 30 + BOLD_BIG_FONT.Height * 3 + BOLD_BIG_FONT.Height + MID_FONT.Height * 9, ev.PageBounds.Width, MID_FONT.Height), format);

                if (!string.IsNullOrWhiteSpace(emplacement))
                    g.DrawString("Location : " + emplacement, MID_FONT, sbBlack, new Rectangle(0, 30 + BOLD_BIG_FONT.Height * 2 + BOLD_BIG_FONT.Height + MID_FONT.Height * 9, ev.PageBounds.Width, MID_FONT.Height), format);
            }
            else
            {
                g.DrawString("Étiquette d'expédition", BOLD_BIG_FONT, sbBlack, new Rectangle(0, 10, ev.PageBounds.Width, BOLD_BIG_FONT.Height), format);

                g.DrawString(Entites.Livraisons.GetNbreProduitParNumero(strNumero).ToString() + " Produit(s), " + nbrePalette.ToString() + " Palette(s)", MID_FONT, sbBlack, new Rectangle(0, 30 + BOLD_BIG_FONT.Height * 3 + BOLD_BIG_FONT.Height + MID_FONT.Height * 9, ev.PageBounds.Width, MID_FONT.Height), format);

                if (!string.IsNullOrWhiteSpace(emplacement))
                    g.DrawString("Emplacement : " + emplacement, MID_FONT, sbBlack, new Rectangle(0, 30 + BOLD_BIG_FONT.Height * 2 + BOLD_BIG_FONT.Height + MID_FONT.Height * 9, ev.PageBounds.Width, MID_FONT.Height), format);
            }

            // strNumero needs at least one dash, because num[1], the part between the first and
            // second dash, is read next.
            string[] num = strNumero.Split('-');

            // A second part of three or more characters gets a space inserted before the first
            // dash and the 42-point font. "1234-105" prints as "1234 -105". A shorter part such as
            // "1234-2" prints unchanged at 54 points.
            if (num[1].Length >= 3)
                g.DrawString(strNumero.Insert(strNumero.IndexOf('-'), " "), HUGE_FONT, sbBlack, new Rectangle(0, 45, ev.PageBounds.Width, HUGE_FONT.Height * 2), format);
            else
                g.DrawString(strNumero, HUGE_FONT2, sbBlack, new Rectangle(0, 45, ev.PageBounds.Width, HUGE_FONT2.Height * 2), format);
            // Company clients show only their name, and other clients show first and last name.
            // The line sits six MID lines below y = 30.
            g.DrawString(client.TypeDeClient == Comptabilite.Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom, MID_FONT, sbBlack, new Rectangle(0, 30 + MID_FONT.Height * 5 + MID_FONT.Height, ev.PageBounds.Width, MID_FONT.Height), format);


            // A non-blank first ship-to line means the transaction has its own shipping address,
            // printed as four lines. Otherwise the client's address, city, province and postal
            // code are built into one string centred in a box three lines tall.
            if (!string.IsNullOrWhiteSpace(transaction.ExpedieA1))
            {
                g.DrawString(transaction.ExpedieA1, MID_FONT, sbBlack, new Rectangle(0, 30 + MID_FONT.Height * 5 + MID_FONT.Height + MID_FONT.Height * 2, ev.PageBounds.Width, MID_FONT.Height), format);
                g.DrawString(transaction.ExpedieA2, MID_FONT, sbBlack, new Rectangle(0, 30 + MID_FONT.Height * 5 + MID_FONT.Height + MID_FONT.Height * 3, ev.PageBounds.Width, MID_FONT.Height), format);
                g.DrawString(transaction.ExpedieA3, MID_FONT, sbBlack, new Rectangle(0, 30 + MID_FONT.Height * 5 + MID_FONT.Height + MID_FONT.Height * 4, ev.PageBounds.Width, MID_FONT.Height), format);
                g.DrawString(transaction.ExpedieA4, MID_FONT, sbBlack, new Rectangle(0, 30 + MID_FONT.Height * 5 + MID_FONT.Height + MID_FONT.Height * 5, ev.PageBounds.Width, MID_FONT.Height), format);
            }
            else
            {


                g.DrawString(client.Adresse + " " + client.Ville + " (" + Entites.Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(client.IdProvince) + "), " + client.CodePostal, MID_FONT, sbBlack, new Rectangle(0, 30 + MID_FONT.Height * 5 + MID_FONT.Height + MID_FONT.Height * 2, ev.PageBounds.Width, MID_FONT.Height * 3), format);
            }
            // A missing salesperson leaves the salesperson line out instead of printing an empty
            // name.
            Entites.Usager laVendeurClient = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(transaction.IdUsagerVendeur);

            Entites.Livraisons laLivraison = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParNumero(strNumero);

            // The delivery's own date is used unless the delivery comes before an installation. In
            // that case the linked occurrence's date replaces it, if that occurrence is found.
            DateTime wFormatDateLivraison = laLivraison.Date;
            if (laLivraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation)
            {
                Entites.InstallationOccurence wOcc = Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurenceParId(laLivraison.IdOccurenceLivraison);
                if (wOcc != null)
                    wFormatDateLivraison = wOcc.Date;
            }

            // The starting text is the default for any delivery type not listed in the switches
            // below.
            string livraisonString = Langue.IsAnglais() ? "Delivery date" : "Date de livraison";
            if (Langue.IsAnglais())
            {
                switch (laLivraison.TypeDeLivraison)
                {
                    case Entites.Livraisons.TypeLivraison.livraisonAvantInstallation:
                    case Entites.Livraisons.TypeLivraison.livraison:
                        livraisonString = "Delivery date";
                        break;
                    // In English an installation is labelled as a pickup date, while the French
                    // branch labels it as an installation date.
                    case Entites.Livraisons.TypeLivraison.installation:
                        livraisonString = "Pickup date";
                        break;
                    case Entites.Livraisons.TypeLivraison.rammasseChezFournisseur:
                    case Entites.Livraisons.TypeLivraison.remisParVous:
                    case Entites.Livraisons.TypeLivraison.cueilletteUlterieur:
                    case Entites.Livraisons.TypeLivraison.factureDirecte:
                    case Entites.Livraisons.TypeLivraison.remisParEntrepot:
                        livraisonString = "Pickup date";
                        break;
                }
            }
            else
            {
                switch (laLivraison.TypeDeLivraison)
                {
                    case Entites.Livraisons.TypeLivraison.livraisonAvantInstallation:
                    case Entites.Livraisons.TypeLivraison.livraison:
                        livraisonString = "Date de livraison";
                        break;
                    case Entites.Livraisons.TypeLivraison.installation:
                        livraisonString = "Date d'installation";
                        break;
                    case Entites.Livraisons.TypeLivraison.rammasseChezFournisseur:
                    case Entites.Livraisons.TypeLivraison.remisParVous:
                    case Entites.Livraisons.TypeLivraison.cueilletteUlterieur:
                    case Entites.Livraisons.TypeLivraison.factureDirecte:
                    case Entites.Livraisons.TypeLivraison.remisParEntrepot:
                        livraisonString = "Date de cueillette";
                        break;
                }
            }

            if (Langue.IsAnglais())
            {
                // The date uses the long date format of the current culture, and label and date
                // are both upper-cased.
                g.DrawString(livraisonString.ToUpper() + " : " + wFormatDateLivraison.ToLongDateString().ToUpper(), BOLD_SMALL_FONT, sbBlack, new Rectangle(0, 30 + BOLD_BIG_FONT.Height * 4 + BOLD_BIG_FONT.Height + MID_FONT.Height * 9, ev.PageBounds.Width, MID_FONT.Height), format);

                if (laVendeurClient != null)
                {
                    // Names are trimmed so stored padding does not push the centred text
                    // off-centre.
                    g.DrawString("Salesperson : " + laVendeurClient.Prenom.Trim() + " " + laVendeurClient.Nom.Trim(), MID_FONT, sbBlack, new Rectangle(0, 30 + BOLD_BIG_FONT.Height * 5 + BOLD_BIG_FONT.Height + MID_FONT.Height * 9, ev.PageBounds.Width, MID_FONT.Height), format);
                }
            }
            else
            {
                g.DrawString(livraisonString.ToUpper() + " : " + wFormatDateLivraison.ToLongDateString().ToUpper(), BOLD_SMALL_FONT, sbBlack, new Rectangle(0, 30 + BOLD_BIG_FONT.Height * 4 + BOLD_BIG_FONT.Height + MID_FONT.Height * 9, ev.PageBounds.Width, MID_FONT.Height), format);

                if (laVendeurClient != null)
                {
                    g.DrawString("Vendeur : " + laVendeurClient.Prenom.Trim() + " " + laVendeurClient.Nom.Trim(), MID_FONT, sbBlack, new Rectangle(0, 30 + BOLD_BIG_FONT.Height * 5 + BOLD_BIG_FONT.Height + MID_FONT.Height * 9, ev.PageBounds.Width, MID_FONT.Height), format);
                }
            }



            PrivateFontCollection fonts = new PrivateFontCollection();
            FontFamily Robotofamily = LoadFontFamily(AppDomain.CurrentDomain.BaseDirectory + "params\\FREE3OF9.TTF", out fonts);
            // The barcode font here is 64 points, smaller than the 72 points used on the return
            // label.
            Font PE_FONT = new Font(Robotofamily, 64);

            // Asterisks frame the delivery number as start and stop characters for the 3-of-9
            // font.
            g.DrawString("*" + strNumero + "*", PE_FONT, sbBlack, new Rectangle(0, 30 + BOLD_BIG_FONT.Height * 6 + BOLD_BIG_FONT.Height + MID_FONT.Height * 9, ev.PageBounds.Width, PE_FONT.Height), format);

            Entites.Parametre.InfoCompagnie laCompagnie = new Entites.Parametre.InfoCompagnie(null, null, true);
            string compagnieNom = laCompagnie.Nom;

            Entites.Division division = null;
            // Here the division is looked up whenever billing is by division, with no check for a
            // transaction id. A transaction without a division keeps the company name.
            if (Entites.Singleton.GetInstance.Parametre.FacturationParDivision && transaction.IdDivision.HasValue)
                division = Entites.Singleton.GetInstance.GetDatabase.GetDivision.GetDivisionParID(transaction.IdDivision.Value);
            if (division != null && division.ImprimerNomSurDocument) compagnieNom = division.Nom;

            // The company or division name goes directly under the barcode, offset by the barcode
            // font's height.
            g.DrawString(compagnieNom, MID_FONT, sbBlack, new Rectangle(0, 30 + BOLD_BIG_FONT.Height * 6 + BOLD_BIG_FONT.Height + MID_FONT.Height * 9 + PE_FONT.Height, ev.PageBounds.Width, MID_FONT.Height), format);
        }
    }
}
