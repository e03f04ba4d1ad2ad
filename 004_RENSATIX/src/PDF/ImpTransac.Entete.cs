/*
 * Draws the top header of a transaction PDF page: company identity, logo, document number, a
 * bilingual title block chosen by the appelePar field, and corner brackets. Identity comes from a
 * branch, and when billing by division is enabled, fields of the transaction's division replace it
 * one by one. Besides its parameters, it reads class state set elsewhere: referenceBonDeVente,
 * commandePoseur, numero, appelePar, dateCommande and lstDtlCommandePoseur. All drawing uses fixed
 * page coordinates in points, so the title, number and date positions depend on one another.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using RENSATIX.Entites;
using RENSATIX.Comptabilite;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Barcode;
using Syncfusion.Pdf.Grid;
using Syncfusion.Pdf.Graphics;
using static Syncfusion.Pdf.Graphics.PdfTransparency;
using System.Runtime.Remoting.Contexts;
using System.Runtime;
using Syncfusion.Pdf.Security;
using System.Runtime.Remoting;
using System.Data.SqlTypes;
using Province = RENSATIX.Comptabilite.Province;
using Image = System.Drawing.Image;

namespace RENSATIX.PDF
{
    internal partial class ImpTransac
    {
        void Entete(PdfPage page, string reference, Transactionss transac, int idSucc)
        {
            // Only titreFont's height drives the vertical spacing of the identity lines. With h as
            // that height, the name sits at y=10, the address at 12+h, the city at 12+2h, the
            // phone at 12+3h and the website at 12+4h.
            PdfGraphics graphics = page.Graphics;
            PdfStandardFont titreFont = new PdfStandardFont(PdfFontFamily.Helvetica, 10);
            PdfStandardFont noticeFont = new PdfStandardFont(PdfFontFamily.Helvetica, 8, PdfFontStyle.Italic);
            PdfStandardFont refFont = new PdfStandardFont(PdfFontFamily.Helvetica, 10, PdfFontStyle.Bold);
            PdfSolidBrush NormalBrush = new PdfSolidBrush(new PdfColor(Color.Black));
            PdfSolidBrush whiteBrush = new PdfSolidBrush(new PdfColor(Color.White));
            PdfPen pen = new PdfPen(NormalBrush);
            pen.Width = 0.5f;
            PdfStringFormat alignCenter = new PdfStringFormat();
            alignCenter.Alignment = PdfTextAlignment.Center;
            // Running vertical position for the identity column at x=150. The title block and
            // number on the right use their own absolute positions.
            float y = 10;
            string nom;
            string adresse;
            string villeProv;
            string telephone;
            string website;
            Succursale succ;
            // An idSucc of 0 means the active branch. Any other value must match a numero in
            // LstSuccursales, because List.Find returns null when nothing matches and succ is
            // dereferenced right after.
            if (idSucc == 0)
                succ = Entites.Singleton.GetInstance.SuccursaleActive;
            else succ = Entites.Singleton.GetInstance.LstSuccursales.Find(s => s.numero == idSucc);

            // This branch province is also the fallback when a division has no province of its
            // own.
            Province province = Entites.Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(succ.IdProvince);

            nom = succ.nom;
            adresse = succ.adresse;
            // The result has the form "City, Province PostalCode", using the province's NomAn
            // name.
            villeProv = $"{succ.Ville}, {province.NomAn} {succ.CodePostal}";
            telephone = succ.GetTelephonePrincipal();
            website = succ.SiteWeb;

            // Stays null if no logo can be built, and then no image is drawn.
            PdfImage logo = null;

            // Any exception while decompressing or converting the logo is swallowed, so a bad
            // image leaves logo null and the header is drawn without it.
            try
            {
                // The logo comes from the active branch even when idSucc selected a different
                // branch for the text.
                if (Entites.Singleton.GetInstance.SuccursaleActive.LogoCompagnie != null)
                    logo = PdfImage.FromImage((Image)(new ImageConverter()).ConvertFrom(Methodes.DeCompressByteArray(Entites.Singleton.GetInstance.SuccursaleActive.LogoCompagnie)));
            }
            catch { }

            // Division overrides apply only when the FacturationParDivision setting is on and
            // there is either a sales reference greater than zero or an installer order to find
            // the transaction from.
            if (Entites.Singleton.GetInstance.Parametre.FacturationParDivision && (referenceBonDeVente > 0 || commandePoseur != null))
            {
                Transaction transaction;
                // A positive referenceBonDeVente takes precedence over commandePoseur when both
                // are present.
                if (referenceBonDeVente > 0)
                    transaction = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(referenceBonDeVente);
                else transaction = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(commandePoseur.IdTransaction, null, null, true);
                // A transaction without a division keeps the branch data.
                Division division = transaction.IdDivision.HasValue ? Entites.Singleton.GetInstance.GetDatabase.GetDivision.GetDivisionParID(transaction.IdDivision.Value) : null;

                if (division != null)
                {
                    List<Division.Telephone> lstTelephone = Entites.Singleton.GetInstance.GetDatabase.GetDivision.GetLstTelephonesParDivision(division.IdDivision);
                    Province provinceDivision = null;
                    if (division.IdProvince.HasValue && division.IdProvince.Value > 0)
                        provinceDivision = Entites.Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(division.IdProvince.Value);
                    // The name is replaced only when the division asks for it to be printed. The
                    // other fields below are replaced only when the division value is not blank,
                    // so partial division data mixes with branch data.
                    if (division.ImprimerNomSurDocument)
                        nom = division.Nom;
                    if (!string.IsNullOrWhiteSpace(division.Adresse))
                        adresse = division.Adresse;
                    // Each part falls back on its own. City and postal code fall back to the
                    // active branch, and the province falls back to the branch province found
                    // above. For example, a division with only a city set yields "DivisionCity,
                    // BranchProvince ActiveBranchPostalCode".
                    villeProv = $"{(!string.IsNullOrWhiteSpace(division.Ville) ? division.Ville : Entites.Singleton.GetInstance.SuccursaleActive.Ville)}, {(provinceDivision != null ? provinceDivision.NomAn : province.NomAn)} {(!string.IsNullOrWhiteSpace(division.CodePostal) ? division.CodePostal : Entites.Singleton.GetInstance.SuccursaleActive.CodePostal)}";
                    if (!string.IsNullOrWhiteSpace(division.SiteWeb))
                        website = division.SiteWeb;
                    // Only the first telephone returned for the division is printed.
                    if (lstTelephone.Count > 0)
                        telephone = lstTelephone[0].Numero;
                    // A division logo replaces the branch logo only when it has bytes.
                    if (division.Logo != null && division.Logo.Length > 0)
                        logo = PdfImage.FromImage((Image)(new ImageConverter()).ConvertFrom(Methodes.DeCompressByteArray(division.Logo)));

                }
            }

            // The logo box spans x 10 to 145 and y 10 to 70, just left of the text column at
            // x=150.
            if (logo != null)
                graphics.DrawImage(logo, 10, 10, 135, 60);

            // Each line is clipped to a one-line rectangle 440 wide, so longer text is cut rather
            // than wrapped.
            graphics.DrawString(nom.ToUpper(), titreFont, NormalBrush, new RectangleF(150, y, 440, titreFont.Height));
            y = y + titreFont.Height + 2;
            graphics.DrawString(adresse, titreFont, NormalBrush, new RectangleF(150, y, 440, titreFont.Height));
            y = y + titreFont.Height;
            graphics.DrawString(villeProv, titreFont, NormalBrush, new RectangleF(150, y, 440, titreFont.Height));
            y = y + titreFont.Height;
            graphics.DrawString($"Téléphone/Phone : {telephone}", titreFont, NormalBrush, new RectangleF(150, y, 440, titreFont.Height));
            y = y + titreFont.Height;
            graphics.DrawString(website, titreFont, NormalBrush, new RectangleF(150, y, 440, titreFont.Height));
            y = y + titreFont.Height;

            // The number is placed on the third title line, at 10 + 2h, under the two-line
            // document title. The x position is 510, or 485 for installer orders, whose wider
            // title starts further left.
            if (numero != null)
            {
                if (appelePar != AppelePar.commandePoseur)
                    graphics.DrawString(numero, refFont, NormalBrush, new RectangleF(510, (10 + (titreFont.Height * 2)), 200, refFont.Height));
                else graphics.DrawString(numero, refFont, NormalBrush, new RectangleF(485, (10 + (titreFont.Height * 2)), 200, refFont.Height));
            }

            // Each case draws the French title at y=10 and the English title one titreFont height
            // lower. Cases with no body draw nothing extra, so those documents get only the
            // identity, number and brackets.
            switch (appelePar)
            {
                case AppelePar.BonDeCommande:
                    graphics.DrawString("BON DE COMMANDE", titreFont, NormalBrush, new RectangleF(480, 10, 205, titreFont.Height));
                    graphics.DrawString("PURCHASE ORDER", titreFont, NormalBrush, new RectangleF(480, 10 + titreFont.Height, 200, titreFont.Height));
                    // The order date line sits six notice-font heights below the top, under the
                    // number.
                    if (Langue.IsAnglais())
                        graphics.DrawString("Order : " + dateCommande.ToLongDateString(), noticeFont, NormalBrush, new RectangleF(480, 10 + noticeFont.Height * 6, 200, noticeFont.Height));
                    else graphics.DrawString("Commande : " + dateCommande.ToLongDateString(), noticeFont, NormalBrush, new RectangleF(480, 10 + noticeFont.Height * 6, 200, noticeFont.Height));
                    // Band from y 175 to 200 spanning the page width minus 20-point margins. The
                    // 90-degree angle shades vertically from white to light gray, and a thin line
                    // is drawn along its top edge.
                    PdfLinearGradientBrush LinearBrushUneLigne = new PdfLinearGradientBrush(new RectangleF(20, 175, page.Size.Width - 40, 25), new PdfColor(System.Drawing.Color.White), new PdfColor(System.Drawing.Color.LightGray), 90);
                    graphics.DrawRectangle(LinearBrushUneLigne, new RectangleF(20, 175, page.Size.Width - 40, 25));
                    graphics.DrawLine(pen, 20, 175, page.Size.Width - 20, 175);
                    break;

                case AppelePar.bonDeTravail:
                    graphics.DrawString("BON DE TRAVAIL", titreFont, NormalBrush, new RectangleF(480, 10, 205, titreFont.Height));
                    graphics.DrawString("WORK ORDER", titreFont, NormalBrush, new RectangleF(480, 10 + titreFont.Height, 200, titreFont.Height));
                    // LinearBrushUneLigne is declared in the BonDeCommande case, so later cases
                    // only assign it. The switch shares one scope for locals.
                    LinearBrushUneLigne = new PdfLinearGradientBrush(new RectangleF(20, 175, page.Size.Width - 40, 25), new PdfColor(System.Drawing.Color.White), new PdfColor(System.Drawing.Color.LightGray), 90);
                    graphics.DrawRectangle(LinearBrushUneLigne, new RectangleF(20, 175, page.Size.Width - 40, 25));
                    graphics.DrawLine(pen, 20, 175, page.Size.Width - 20, 175);
                    break;

                case AppelePar.livraison:
                    graphics.DrawString("BON DE LIVRAISON", titreFont, NormalBrush, new RectangleF(480, 10, 205, titreFont.Height));
                    graphics.DrawString("DELIVERY SLIP", titreFont, NormalBrush, new RectangleF(480, 10 + titreFont.Height, 200, titreFont.Height));
                    LinearBrushUneLigne = new PdfLinearGradientBrush(new RectangleF(20, 175, page.Size.Width - 40, 25), new PdfColor(System.Drawing.Color.White), new PdfColor(System.Drawing.Color.LightGray), 90);
                    graphics.DrawRectangle(LinearBrushUneLigne, new RectangleF(20, 175, page.Size.Width - 40, 25));
                    graphics.DrawLine(pen, 20, 175, page.Size.Width - 20, 175);
                    break;

                case AppelePar.transfert:
                    graphics.DrawString("BON DE TRANSFERT", titreFont, NormalBrush, new RectangleF(480, 10, 205, titreFont.Height));
                    graphics.DrawString("TRANSFER ORDER", titreFont, NormalBrush, new RectangleF(480, 10 + titreFont.Height, 200, titreFont.Height));
                    LinearBrushUneLigne = new PdfLinearGradientBrush(new RectangleF(20, 175, page.Size.Width - 40, 25), new PdfColor(System.Drawing.Color.White), new PdfColor(System.Drawing.Color.LightGray), 90);
                    graphics.DrawRectangle(LinearBrushUneLigne, new RectangleF(20, 175, page.Size.Width - 40, 25));
                    graphics.DrawLine(pen, 20, 175, page.Size.Width - 20, 175);
                    break;

                case AppelePar.ceuillette:
                    graphics.DrawString("BON DE CUEILLETTE", titreFont, NormalBrush, new RectangleF(480, 10, 205, titreFont.Height));
                    graphics.DrawString("PICK UP ORDER", titreFont, NormalBrush, new RectangleF(480, 10 + titreFont.Height, 200, titreFont.Height));
                    LinearBrushUneLigne = new PdfLinearGradientBrush(new RectangleF(20, 175, page.Size.Width - 40, 25), new PdfColor(System.Drawing.Color.White), new PdfColor(System.Drawing.Color.LightGray), 90);
                    graphics.DrawRectangle(LinearBrushUneLigne, new RectangleF(20, 175, page.Size.Width - 40, 25));
                    graphics.DrawLine(pen, 20, 175, page.Size.Width - 20, 175);
                    break;


                case AppelePar.Facture:
                    // The cancelled label goes in an 85-wide box two lines tall, so the combined
                    // French/English text wraps across both lines.
                    if (transac.CeTypeTransaction == Notification.TypeTransaction.factureAnnulee)
                        graphics.DrawString("B.V. ANNULÉE P.A. CANCELLED", titreFont, NormalBrush, new RectangleF(480, 10, 85, titreFont.Height * 2));
                    else
                    {
                        // A negative total prints a credit title and credit-date label in place of
                        // the invoice ones.
                        if(transac.TotalTransaction < 0)
                        {
                            graphics.DrawString("CRÉDIT/CREDIT", titreFont, NormalBrush, new RectangleF(480, 10 + titreFont.Height, 200, titreFont.Height));
                            if (Langue.IsAnglais())
                                graphics.DrawString("Credit date ", noticeFont, NormalBrush, new RectangleF(470, 10 + noticeFont.Height * 4, 200, noticeFont.Height));
                            else graphics.DrawString("Date de crédit ", noticeFont, NormalBrush, new RectangleF(470, 10 + noticeFont.Height * 4, 200, noticeFont.Height));
                        }
                        else
                        {

                            graphics.DrawString("FACTURE/INVOICE", titreFont, NormalBrush, new RectangleF(480, 10 + titreFont.Height, 200, titreFont.Height));
                            // Only the label is drawn here, at four notice-font heights down,
                            // followed by a trailing space.
                            graphics.DrawString(Langue.GetChaine("DateFacture") + " ", noticeFont, NormalBrush, new RectangleF(470, 10 + noticeFont.Height * 4, 200, noticeFont.Height));
                        }
                    }

                    // Invoice-style documents use fixed x bounds of 21 to 799 for the rule and
                    // band rather than the page width. The band sits lower, at y 235 to 255.
                    graphics.DrawLine(pen, 21, 165, 799, 165);

                    LinearBrushUneLigne = new PdfLinearGradientBrush(new RectangleF(21, 235, 778, 20), System.Drawing.Color.White, System.Drawing.Color.LightGray, 90);
                    graphics.DrawRectangle(LinearBrushUneLigne, new RectangleF(21, 235, 778, 20));
                    break;

                case AppelePar.soumission:
                    // This title starts at x=460, left of the other titles, and only the English
                    // date label appends the transaction date.
                    graphics.DrawString("SOUMISSION/QUOTATION", titreFont, NormalBrush, new RectangleF(460, 10 + titreFont.Height, 200, titreFont.Height));
                    if (Langue.IsAnglais())
                        graphics.DrawString("Quotation date " + transac.DateTransaction.ToLongDateString(), noticeFont, NormalBrush, new RectangleF(480, 10 + noticeFont.Height * 4, 200, noticeFont.Height));
                    else graphics.DrawString("Date de soum. ", noticeFont, NormalBrush, new RectangleF(470, 10 + noticeFont.Height * 4, 200, noticeFont.Height));

                    graphics.DrawLine(pen, 21, 165, 799, 165);

                    LinearBrushUneLigne = new PdfLinearGradientBrush(new RectangleF(21, 235, 778, 20), System.Drawing.Color.White, System.Drawing.Color.LightGray, 90);
                    graphics.DrawRectangle(LinearBrushUneLigne, new RectangleF(21, 235, 778, 20));
                    break;

                case AppelePar.BonDeVente:
                    // The transaction type decides among three title pairs: a cancelled notice, an
                    // overall-transaction title for a facture, or the default sales-agreement
                    // title. The last two are centred in a 155-wide box starting at x=450.
                    if (transac.CeTypeTransaction == Notification.TypeTransaction.factureAnnulee)
                        graphics.DrawString("B.V. ANNULÉE P.A. CANCELLED", titreFont, NormalBrush, new RectangleF(480, 10, 85, titreFont.Height * 2));
                    else if (transac.CeTypeTransaction == Notification.TypeTransaction.facture)
                    {
                        graphics.DrawString("DOSSIER GLOBAL", titreFont, NormalBrush, new RectangleF(450, 10, 155, titreFont.Height), alignCenter);
                        graphics.DrawString("OVERALL TRANSACTION", titreFont, NormalBrush, new RectangleF(450, 10 + titreFont.Height, 155, titreFont.Height), alignCenter);
                    }
                    else
                    {
                        graphics.DrawString("BON DE VENTE", titreFont, NormalBrush, new RectangleF(450, 10, 155, titreFont.Height), alignCenter);
                        graphics.DrawString("PURCHASE AGREEMENT", titreFont, NormalBrush, new RectangleF(450, 10 + titreFont.Height, 155, titreFont.Height), alignCenter);
                    }
                    graphics.DrawString(Langue.GetChaine("DateTransaction") + " ", noticeFont, NormalBrush, new RectangleF(470, 10 + noticeFont.Height * 4, 200, noticeFont.Height));
                    graphics.DrawLine(pen, 21, 165, 799, 165);

                    LinearBrushUneLigne = new PdfLinearGradientBrush(new RectangleF(21, 235, 778, 20), System.Drawing.Color.White, System.Drawing.Color.LightGray, 90);
                    graphics.DrawRectangle(LinearBrushUneLigne, new RectangleF(21, 235, 778, 20));
                    break;

                case AppelePar.commandePoseur:
                    // Only the commande and heure order types get a title. Other types leave the
                    // title area empty but still draw the notice and date below.
                    if (commandePoseur.TypeCommande == CommandePoseur.Type.commande)
                    {
                        graphics.DrawString("COMMANDE F. DE SERVICE", titreFont, NormalBrush, new RectangleF(440, 10, 200, titreFont.Height));
                        graphics.DrawString("INSTALLER WORK ORDER", titreFont, NormalBrush, new RectangleF(440, 10 + titreFont.Height, 200, titreFont.Height));
                    }
                    else if (commandePoseur.TypeCommande == CommandePoseur.Type.heure)
                    {
                        graphics.DrawString("Attribution des heures".ToUpper(), titreFont, NormalBrush, new RectangleF(440, 10, 200, titreFont.Height));
                        graphics.DrawString("Assignment of hours".ToUpper(), titreFont, NormalBrush, new RectangleF(440, 10 + titreFont.Height, 200, titreFont.Height));
                    }
                    // The vertical offset that pushes the delivery date down when a change notice
                    // is shown.
                    float hauteurNoticeChange = 0;
                    // A detail line counts as changed when a previous quantity or cost was
                    // recorded and differs from the current value. One such line is enough to show
                    // the notice.
                    if (lstDtlCommandePoseur.Count(dtl => (dtl.QuantiteAvant.HasValue && dtl.QuantiteAvant != dtl.Quantite) || (dtl.CoutAvant.HasValue && dtl.CoutAvant != dtl.Cout)) > 0)
                    {
                        // The text is measured so the black background box matches its width. The
                        // white text is then drawn over that box, making it read as reversed.
                        SizeF messageNotice;
                        if (Langue.IsAnglais())
                            messageNotice = titreFont.MeasureString("*** NOTICE OF CHANGE ***");
                        else messageNotice = titreFont.MeasureString("*** AVIS DE CHANGEMENT ***");

                        graphics.DrawRectangle(NormalBrush, new RectangleF(440, 55, messageNotice.Width, titreFont.Height));
                        if (Langue.IsAnglais())
                            graphics.DrawString("*** NOTICE OF CHANGE ***", titreFont, whiteBrush, new RectangleF(440, 55, 300, titreFont.Height)); 
                        else graphics.DrawString("*** AVIS DE CHANGEMENT ***", titreFont, whiteBrush, new RectangleF(440, 55, 300, titreFont.Height));
                        // With the notice shown, the date moves down one title line, from y=55 to
                        // 55 + h. Without it, the date stays at 55.
                        hauteurNoticeChange = titreFont.Height;
                    }
                    if (Langue.IsAnglais())
                        graphics.DrawString("Delivered on : " + DateTime.Now.ToLongDateString(), noticeFont, NormalBrush, new RectangleF(440, 55 + hauteurNoticeChange, 300, noticeFont.Height));
                    else graphics.DrawString("Remis le : " + DateTime.Now.ToLongDateString(), noticeFont, NormalBrush, new RectangleF(440, 55 + hauteurNoticeChange, 300, noticeFont.Height));
                    break;

                case AppelePar.appelService:
                    break;

                case AppelePar.mesure:
                    break;

                case AppelePar.rapportAS:
                    break;

                case AppelePar.rapportRequisition:
                    break;
            }

            // Both branches draw L-shaped corner marks with 40-point arms at the left and right
            // margins. For example, with top 100 the left mark runs from (20,100) to (60,100) and
            // down to (20,140).
            if (appelePar == AppelePar.BonDeCommande)
            {
                // Purchase orders place the marks 10 points higher, with the top at y=90 instead
                // of 100.
                graphics.DrawLine(pen, 20, 90, 60, 90);
                graphics.DrawLine(pen, 20, 90, 20, 130);

                // The right mark mirrors the left using the page width, so it follows the page
                // size while its arms reach 20 points in from the edge.
                graphics.DrawLine(pen, (page.Size.Width - 60), 90, (page.Size.Width - 20), 90);
                graphics.DrawLine(pen, (page.Size.Width - 20), 90, (page.Size.Width - 20), 130);
            }
            else
            {
                graphics.DrawLine(pen, 20, 100, 60, 100);
                graphics.DrawLine(pen, 20, 100, 20, 140);

                graphics.DrawLine(pen, (page.Size.Width - 60), 100, (page.Size.Width - 20), 100);
                graphics.DrawLine(pen, (page.Size.Width - 20), 100, (page.Size.Width - 20), 140);
            }
        }

    }
}
