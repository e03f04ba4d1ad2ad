/*
 * Draws the shared page parts of the PDF documents produced by ImpTransac: a header for the
 * landscape measurement layout, a header with barcode for the transfer layout, and two footer
 * variants. Both headers take the name, address, phone and website from a branch chosen by id,
 * where 0 means the active branch. When division billing is enabled, a division can then replace
 * those fields and the logo. The methods read state shared with the rest of the partial class,
 * such as numero, appelePar, transaction, transfert, mesureSurface and the page counter, so that
 * state must be set before a page is drawn. Each method builds its own fonts and brushes and draws
 * straight onto the given page's graphics.
 */
using Syncfusion.Pdf;
using Syncfusion.Pdf.Barcode;
using Syncfusion.Pdf.Grid;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Parsing;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using RENSATIX.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;
using Province = RENSATIX.Comptabilite.Province;

namespace RENSATIX.PDF
{
    internal partial class ImpTransac
    {
        #region Enteteau Landscape

        /// <summary>
        /// Méthode permettant de sortir l'entete.
        /// </summary>
        /// <param name="page"></param>
        private void EnteteLandscape(PdfPage page)
        {
            // Initialisation des composants qui impriment.
            PdfGraphics graph = page.Graphics;
            PdfStandardFont standardfont = new PdfStandardFont(PdfFontFamily.Helvetica, 10f);
            PdfStandardFont standardfontDetail = new PdfStandardFont(PdfFontFamily.Helvetica, 8f, PdfFontStyle.Italic);
            PdfStandardFont standardFontBold = new PdfStandardFont(PdfFontFamily.Helvetica, 10f, PdfFontStyle.Bold);
            PdfSolidBrush solidBrush = new PdfSolidBrush(new PdfColor(System.Drawing.Color.Black));
            PdfPen pen = new PdfPen(solidBrush);
            pen.Width = 0.5f;
            // h is the running vertical position of the name and address block. It starts 10
            // points from the top, and each drawn line moves it down by one font height.
            float h = 10f;
            string Logo = string.Empty;




            // Récupération des données de la compagnie 
            string nom;
            string adresse;
            string telephone;
            string siteWeb;
            Succursale succursale;
            // An id of 0 selects the active branch. Otherwise the first branch in the loaded list
            // whose numero equals idSuccursale is used.
            if(idSuccursale == 0)
                succursale = Singleton.GetInstance.SuccursaleActive;
            else
                succursale = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == idSuccursale);


            Logo = succursale.LogoPrincipal;
            nom = succursale.nom;
            adresse = succursale.adresse;
            telephone = succursale.GetTelephonePrincipal();
            siteWeb = succursale.SiteWeb;

            //LOGO
            PdfImage logo = null;
            // The default logo comes from the active branch's compressed LogoCompagnie bytes,
            // whichever branch supplied the text. Any error while decompressing or converting it
            // is swallowed, which leaves logo null so the header is drawn without an image.
            try
            {
                if (Singleton.GetInstance.SuccursaleActive.LogoCompagnie != null)
                {
                    // The bytes are decompressed first, then the Bitmap TypeConverter turns the
                    // resulting image bytes into a Bitmap that Syncfusion can wrap.
                    TypeConverter tc = TypeDescriptor.GetConverter(typeof(Bitmap));
                    logo = PdfImage.FromImage((Bitmap)tc.ConvertFrom(Methodes.DeCompressByteArray(Singleton.GetInstance.SuccursaleActive.LogoCompagnie)));
                }
            }
            catch
            {
            }
            

            //pour les divisions
            Division div = null;
            // A division is looked up only when division billing is on and a transaction exists
            // that carries a division id.
            if (Singleton.GetInstance.Parametre.FacturationParDivision && transaction != null && transaction.IdDivision.HasValue)
                div = Singleton.GetInstance.GetDatabase.GetDivision.GetDivisionParID((int)transaction.IdDivision);
            if (div != null)
            {
                List<Division.Telephone> tels = Singleton.GetInstance.GetDatabase.GetDivision.GetLstTelephonesParDivision(div.IdDivision);
                Province prov = null;
                if (div.IdProvince.HasValue && div.IdProvince.Value > 0)
                    prov = Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(div.IdProvince.Value);
                    
                // Each division value replaces the branch value only when it is set. The name is
                // replaced only if the division asks to print it, the address and website only
                // when not blank, and the phone only when the division has at least one number,
                // taking the first one listed.
                if (div.ImprimerNomSurDocument)
                    nom = div.Nom;
                if (!string.IsNullOrWhiteSpace(div.Adresse))
                    adresse = div.Adresse;
                if (!string.IsNullOrWhiteSpace(div.SiteWeb))
                    siteWeb = div.SiteWeb;
                if (tels.Count > 0)
                    telephone = tels[0].Numero;

                // A non-empty division logo replaces the branch logo. This conversion is outside
                // the try block, so an exception raised here is not swallowed.
                if (div.Logo != null && div.Logo.Length > 0)
                {
                    TypeConverter tc = TypeDescriptor.GetConverter(typeof(Bitmap));
                    logo = PdfImage.FromImage((Bitmap)tc.ConvertFrom(Methodes.DeCompressByteArray(div.Logo)));
                }
            }
            // The logo box is 135 by 60 points at the top left, and the text block starts at x 150
            // so it clears it.
            if (logo != null)
                graph.DrawImage(logo, 0, 10, 135, 60);

            //titre et adresse
            graph.DrawString(nom.ToUpper(), standardfont, solidBrush, new RectangleF(150, h, 440, standardfont.Height));
            // The extra 2 points separate the upper-cased name from the address lines below it.
            h += standardfont.Height + 2;
            graph.DrawString(adresse, standardfont, solidBrush, new RectangleF(150, h, 440, standardfont.Height));
            h += standardfont.Height;
            graph.DrawString("Téléphone/Phone : " + telephone, standardfont, solidBrush, new RectangleF(150, h, 440, standardfont.Height));
            h += standardfont.Height;
            graph.DrawString(siteWeb, standardfont, solidBrush, new RectangleF(150, h, 440, standardfont.Height));
            h += standardfont.Height;


            //numero de document
            graph.DrawString(numero, standardFontBold, solidBrush, new RectangleF(610, 10 + standardfont.Height, 200, standardFontBold.Height));
            // Only the measurement layout adds the detail block on the right. Other callers get
            // just the document number drawn above.
            switch (appelePar)
            {
                case AppelePar.mesure:
                    Client cli = null;
                    if (this.transaction != null)
                        cli = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transaction.IdClient);
                    // The title sits at y 10, and the document number is one regular font height
                    // below it, slightly further right at x 610.
                    graph.DrawString("MESURE/MEASURE", standardfont, solidBrush, new RectangleF(580,10, 200, standardfont.Height));

                    // The service provider is read from mesureSurface even when transaction is
                    // null, so that field must be set for this layout. The provider's display name
                    // is printed when not blank, otherwise its plain name.
                    Fournisseur fou = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(mesureSurface.IdFournisseurService, false);
                    if (Langue.IsAnglais())
                    {
                        // With a detail font height of d, the rows sit at 55-d (customer number),
                        // 55 (provider), 55+d (appointment), 55+2d (salesperson) and 55+3d (print
                        // date). The customer row is skipped when no client was found.
                        if (cli != null)
                            graph.DrawString("Customer number : " + cli.Numero, standardfontDetail, solidBrush, new RectangleF(580, 55 - standardfontDetail.Height, 300, standardfontDetail.Height));
                        graph.DrawString("Service provider : " + (!string.IsNullOrWhiteSpace(fou.NomAffichage) ? fou.NomAffichage : fou.Nom), standardfontDetail, solidBrush, new RectangleF(580, 55, 300, standardfontDetail.Height));
                        // The appointment label has no value of its own here. The occurrence date
                        // is drawn beside it further down when one is linked.
                        graph.DrawString("Appointment : ", standardfontDetail, solidBrush, new RectangleF(580, 55 + standardfontDetail.Height, 300, standardfontDetail.Height));
                        // The salesperson name is empty when there is no transaction.
                        string seller = transaction != null ? Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerNomParId(transaction.IdUsagerVendeur) : string.Empty;
                        graph.DrawString("Salesperson : " + seller, standardfontDetail, solidBrush, new RectangleF(580, 55 + standardfontDetail.Height * 2, 300, standardfontDetail.Height));
                        graph.DrawString("Printed on : " + DateTime.Now.ToLongDateString(), standardfontDetail, solidBrush, new RectangleF(580, 55 + standardfontDetail.Height * 3, 300, standardfontDetail.Height));
                    }
                    else
                    {
                        if (cli != null)
                            graph.DrawString("No de client : " + cli.Numero, standardfontDetail, solidBrush, new RectangleF(580, 55 - standardfontDetail.Height, 300, standardfontDetail.Height));
                        graph.DrawString("Fourn. de service : " + (!string.IsNullOrWhiteSpace(fou.NomAffichage) ? fou.NomAffichage : fou.Nom), standardfontDetail, solidBrush, new RectangleF(580, 55, 300, standardfontDetail.Height));
                        graph.DrawString("Rendez-vous : ", standardfontDetail, solidBrush, new RectangleF(580, 55 + standardfontDetail.Height, 300, standardfontDetail.Height));
                        string seller = transaction != null ? Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerNomParId(transaction.IdUsagerVendeur) : string.Empty;
                        graph.DrawString("Vendeur : " + seller, standardfontDetail, solidBrush, new RectangleF(580, 55 + standardfontDetail.Height * 2, 300, standardfontDetail.Height));
                        graph.DrawString("Imprimé le : " + DateTime.Now.ToLongDateString(), standardfontDetail, solidBrush, new RectangleF(580, 55 + standardfontDetail.Height * 3, 300, standardfontDetail.Height));
                    }

                    // The occurrence date is drawn at x 640 on the appointment row (55 plus one
                    // detail line height), so it reads as that label's value.
                    if (mesureSurface.IdOccurence > 0)
                    {
                        InstallationOccurence installationOccurence = InstallationOccurence.GetOccurenceParId(mesureSurface.IdOccurence);
                        int statutNumero = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetNumeroParId(installationOccurence.Statut);
                        graph.DrawString(installationOccurence.Date.ToLongDateString(), standardfontDetail, solidBrush, new RectangleF(640, 55 + standardfontDetail.Height, 300, standardfontDetail.Height));
                    }
                    break;
            }
        }
        #endregion

        #region Pied de page
        /// <summary>
        /// Méthode permettant de sortir le pied de page
        /// </summary>
        /// <param name="page"></param>
        private void PiedDePage(PdfPage page)
        {
            // Initialisation des composants qui impriment.
            PdfGraphics graph = page.Graphics;
            PdfStandardFont standardfont = new PdfStandardFont(PdfFontFamily.Helvetica, 6f);
            PdfSolidBrush solidBrush = new PdfSolidBrush(System.Drawing.Color.Black);
            PdfPen pen = new PdfPen(solidBrush);
            pen.Width = 0.5f;
            PdfStringFormat alignRight = new PdfStringFormat();
            alignRight.Alignment = PdfTextAlignment.Right;

            // Fond dégradé du pied de page
            PdfLinearGradientBrush fond = new PdfLinearGradientBrush(new RectangleF(0, page.Size.Height - 80, page.Size.Width, 80), System.Drawing.Color.White, System.Drawing.Color.LightGray, 90f);
            // The bottom 80 points of the page get a white-to-light-gray gradient at 90 degrees.
            // It is drawn before the text so the footer text stays on top of it.
            graph.DrawRectangle(fond, new RectangleF(0, page.Size.Height - 80, page.Size.Width, 80));

            // Requisitions skip the separator. Other documents get a line at y 670 from x 10 to
            // 800, a fixed position that does not follow the page size.
            if (appelePar != AppelePar.requisition)
                graph.DrawLine(pen, 10, 670, 800, 670);

            // The fine print, the date and the page number share one row 18 points above the
            // bottom edge. The page number is right-aligned in a 60-point box that ends at x 590.
            graph.DrawString(Methodes.ReportFooterFinePrints(), standardfont, solidBrush, new RectangleF(17, page.Size.Height - 18, 600, standardfont.Height));
            graph.DrawString("Date : " + DateTime.Now.ToLongDateString(), standardfont, solidBrush, new RectangleF(380, page.Size.Height - 18, 200, standardfont.Height));
            // this.page is the class's page counter, not the page parameter being drawn on.
            graph.DrawString("Page : " + this.page.ToString(), standardfont, solidBrush, new RectangleF(530, page.Size.Height - 18, 60, standardfont.Height), alignRight);
        }

        /// <summary>
        /// Lighter footer that prints only the fine print, placed three 6-point line heights above
        /// the bottom edge, with no background, line, date or page number.
        /// </summary>
        private void NewPiedDePage(PdfPage page)
        {
            // Initialisation des composants qui impriment.
            PdfGraphics graph = page.Graphics;
            PdfStandardFont standardfont = new PdfStandardFont(PdfFontFamily.Helvetica, 6f);
            PdfSolidBrush solidBrush = new PdfSolidBrush(System.Drawing.Color.Black);

            graph.DrawString(Methodes.ReportFooterFinePrints(), standardfont, solidBrush, new RectangleF(0, page.Size.Height - standardfont.Height * 3, 600, standardfont.Height));
        }
        #endregion


        #region Entete

        /// <summary>
        /// Header for transfer documents. It uses the same branch and division lookup as
        /// EnteteLandscape, but the branch comes from idSucc, a bundled logo replaces a missing
        /// branch logo, and a barcode of the document number is drawn at the top right.
        /// </summary>
        private void NewEntete(PdfPage page, int idSucc)
        {

            PdfGraphics graph = page.Graphics;
            PdfStandardFont standardfont = new PdfStandardFont(PdfFontFamily.Helvetica, 10f);
            PdfStandardFont standardFontBold = new PdfStandardFont(PdfFontFamily.Helvetica, 10f, PdfFontStyle.Bold);
            PdfSolidBrush solidBrush = new PdfSolidBrush(new PdfColor(System.Drawing.Color.Black));
            // Variables relatives aux bon de transfert
            PdfSolidBrush bleu = new PdfSolidBrush(System.Drawing.Color.SteelBlue);
            PdfPen pen = new PdfPen(solidBrush);
            pen.Width = 0.5f;


            //chargement des valeurs par défaut.

            // Code barre
            PdfCode39Barcode bToCode128 = new PdfCode39Barcode(numero);
            // The barcode is a Code 39 symbol of numero, 25 points tall, with its text printed in
            // bold below the bars.
            bToCode128.BarHeight = 25f;
            bToCode128.Font = standardFontBold;
            bToCode128.TextDisplayLocation = TextLocation.Bottom;

            

            // Alignement du no de document transfert.
            PdfStringFormat right = new PdfStringFormat();
            // This format centers text within the right-hand column, which runs from x 430 to the
            // page edge. The number and titles use it.
            right.Alignment = PdfTextAlignment.Center;
            // The text block starts 15 points down, 5 lower than in the landscape header.
            float h = 15;




            //récupération des données de la compagnie
            string nom;
            string adresse;
            string telephone;
            string siteWeb;
            Succursale succursale;
            if (idSucc == 0)
                succursale = Singleton.GetInstance.SuccursaleActive;
            else
                succursale = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == idSucc);
            nom = succursale.nom;
            adresse = succursale.adresse;
            telephone = succursale.GetTelephonePrincipal();
            siteWeb = succursale.SiteWeb;

            //LOGO
            PdfImage logo = null;
            // If the active branch has no compressed logo, the bundled logo resource is used
            // instead. Any conversion error is swallowed and leaves the header without a logo.
            try
            {
                if (Singleton.GetInstance.SuccursaleActive.LogoCompagnie != null)
                {
                    TypeConverter tc = TypeDescriptor.GetConverter(typeof(Bitmap));
                    logo = PdfImage.FromImage((Bitmap)tc.ConvertFrom(Methodes.DeCompressByteArray(Singleton.GetInstance.SuccursaleActive.LogoCompagnie)));
                }
                else
                {
                    logo = PdfImage.FromImage(Resources.LogoRensatix);
                }
            }
            catch
            {
            }


            //pour les divisions
            if (transfert != null && transfert.IdTransaction > 0)
            {
                // The division is found through the transaction linked to the transfer, reloaded
                // by id. Casting its nullable IdDivision throws when it has no value, so with
                // division billing on, the linked transaction must carry a division.
                Transaction trans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(transfert.IdTransaction);
                Division div = null;
                if (Singleton.GetInstance.Parametre.FacturationParDivision)
                    div = Singleton.GetInstance.GetDatabase.GetDivision.GetDivisionParID((int)trans.IdDivision);
                if (div != null)
                {
                    List<Division.Telephone> tels = Singleton.GetInstance.GetDatabase.GetDivision.GetLstTelephonesParDivision(div.IdDivision);
                    Province prov = null;
                    if (div.IdProvince.HasValue && div.IdProvince.Value > 0)
                        prov = Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(div.IdProvince.Value);
                    if (div.ImprimerNomSurDocument)
                        nom = div.Nom;
                    if (!string.IsNullOrWhiteSpace(div.Adresse))
                        adresse = div.Adresse;
                    if (!string.IsNullOrWhiteSpace(div.SiteWeb))
                        siteWeb = div.SiteWeb;
                    if (tels.Count > 0)
                        telephone = tels[0].Numero;

                    if (div.Logo != null && div.Logo.Length > 0)
                    {
                        TypeConverter tc = TypeDescriptor.GetConverter(typeof(Bitmap));
                        logo = PdfImage.FromImage((Bitmap)tc.ConvertFrom(Methodes.DeCompressByteArray(div.Logo)));
                    }
                }
            }

            // The logo sits at x 10, y 10, and the text block starts at x 160 to clear its
            // 135-point width.
            if (logo != null)
                graph.DrawImage(logo, 10, 10, 135, 60);

            //titre et adresse
            graph.DrawString(nom.ToUpper(), standardfont, solidBrush, new RectangleF(160, h, 430, standardfont.Height));
            h += standardfont.Height + 2;
            graph.DrawString(adresse, standardfont, solidBrush, new RectangleF(160, h, 430, standardfont.Height));
            h += standardfont.Height;
            graph.DrawString("Téléphone/Phone : " + telephone, standardfont, solidBrush, new RectangleF(160, h, 430, standardfont.Height));
            h += standardfont.Height;
            graph.DrawString(siteWeb, standardfont, solidBrush, new RectangleF(160, h, 430, standardfont.Height));
            h += standardfont.Height;


            // Emplacement du code barre.
            bToCode128.Draw(page, new PointF(430, 10));

            //position du no de transfert en haut
            graph.DrawString(numero, standardFontBold, solidBrush, new RectangleF(430, 10 + 35, page.Size.Width - 430, standardFontBold.Height), right);
                
            // Only transfers get the bilingual title, stacked under the number at y 60 and one
            // regular line height lower.
            switch (appelePar)
                {
                    // Emplacement du titre du document transfert
                    case AppelePar.transfert:
                        graph.DrawString("BON DE TRANSFERT", standardfont, solidBrush, new RectangleF(430, 10 + 50, page.Size.Width - 430, standardfont.Height), right);
                        graph.DrawString("TRANSFER ORDER", standardfont, solidBrush, new RectangleF(430, 10 + 50 + standardfont.Height, page.Size.Width - 430, standardfont.Height), right);
                        break;
                }

            // Emplacement du départ du rectangle.
            graph.DrawLine(pen, 20, 100, 60, 100);
            // This line and the one above form a left corner bracket, 40 points on each side,
            // whose corner is at x 20, y 100.
            graph.DrawLine(pen, 20, 100, 20, 140);

            // These two lines mirror the left bracket at the right edge, 20 points in from the
            // page width.
            graph.DrawLine(pen, page.Size.Width - 60, 100, page.Size.Width - 20, 100);
            graph.DrawLine(pen, page.Size.Width - 20, 100, page.Size.Width - 20, 140);

            // A steel-blue band 30 points tall is filled at y 160 across the page width, with
            // 10-point margins on each side and no outline.
            graph.DrawRectangle(bleu, new RectangleF(10, 160, page.Size.Width - 20, 30));
        }
        #endregion

    }
}
