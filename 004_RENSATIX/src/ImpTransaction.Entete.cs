/*
 * Draws the top part of a printed transaction page: the branch or division identity and logo on
 * the left, a barcode and a title block chosen by the print kind on the right, corner marks, a
 * shaded column band and, for invoice adjustments, column captions. Entete takes the page's
 * Graphics from the PrintPageEventArgs and reads instance state of ImpTransaction such as
 * appelePar, numero, NoFacture, page, reference, dateFacture, commande and CommandePoseur, so
 * these must be set before the page prints. Identity data comes from Singleton: the branch, then
 * the company name if that parameter is on, then division fields when billing by division applies.
 * Positions are fixed page coordinates, and many vertical steps are font heights, so changing a
 * font moves every line stacked under it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Drawing.Imaging;
using System.Drawing.Text;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;
using Province = RENSATIX.Comptabilite.Province;
using Image = System.Drawing.Image;

namespace RENSATIX
{
    public partial class ImpTransaction : PrintDocument
    {
        /// <summary>
        /// Draws the header for the current page onto ev.Graphics and returns nothing. The only
        /// instance state it changes is appelePar, which it sets to Ceuillette when the Ceuillette
        /// flag is on.
        /// </summary>
        private void Entete(PrintPageEventArgs ev)
        {
            // Passed by ref to Methodes.formatTelephone in the adjustment case and reset to false
            // before the supplier and sold-to blocks.
            bool invalidNumber = false;
            // Running y of the left identity column. It starts at 10, the same top as the logo,
            // and grows by one font height per line.
            float yPos = 10f;
            Graphics g = ev.Graphics;
            // fontBase draws the titles. fontNormal11 draws the identity lines and also sets the
            // step between stacked title rows. fontNormal8 and fontNormal7 draw the date and page
            // lines.
            Font fontBase = new Font("Segoe UI", 10f);
            Font fontNormal11 = new Font("Segoe UI", 11f);
            Font fontNumeroGras18 = new Font("Segoe UI", 18f, FontStyle.Bold);
            Font fontNormal9 = new Font("Segoe UI", 9f);
            Font fontNormal8 = new Font("Segoe UI", 8f);
            Font fontNormal7 = new Font("Segoe UI", 7f);
            PrivateFontCollection pircsBarCode = new PrivateFontCollection();
            // The barcode typeface is loaded from params\FREE3OF9.TTF under the application base
            // directory. The family comes back from LoadFontFamily, and the collection holding it
            // is returned through pircsBarCode.
            FontFamily ffBarCode = LoadFontFamily(AppDomain.CurrentDomain.BaseDirectory + "params\\FREE3OF9.TTF", out pircsBarCode);
            // The 36 point size sets how tall the barcode prints. Its Height also sizes the
            // rectangles the barcode is drawn into.
            Font fontBarCode = new Font(ffBarCode, 36f);
            SolidBrush brushNoir = new SolidBrush(Color.Black);
            SolidBrush brushGrisClair = new SolidBrush(Color.LightGray);
            SolidBrush brushBlanc = new SolidBrush(Color.White);
            Pen pen = new Pen(Color.Black);
            // Centres text horizontally within its rectangle. It is passed only to the centred
            // title, number and barcode calls.
            StringFormat StringFormat1 = new StringFormat();
            StringFormat1.Alignment = StringAlignment.Center;
            // An idSuccursale of 0 means the active branch. Any other value is matched against
            // succursale.numero in LstSuccursales.
            Succursale succursale = idSuccursale != 0
                ? Singleton.GetInstance.LstSuccursales.Find((Predicate<Succursale>)(succ => succ.numero == idSuccursale))
                : Singleton.GetInstance.SuccursaleActive;
            // The branch's province supplies NomAn for the city line. It is also the fallback when
            // a division has no province.
            Province provinceParId = Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(succursale.IdProvince, null, null);
            string nom = succursale.nom;
            // With ImpNomSociete on, only the name becomes the company name from InfoCompagnie.
            // The address, phone and web site stay the branch's.
            if (Singleton.GetInstance.Parametre.ImpNomSociete)
            {
                Parametre.InfoCompagnie infoCompagnie = new Parametre.InfoCompagnie(null, null, true);
                nom = infoCompagnie.Nom;
            }
            string adresse = succursale.adresse;
            // Builds the city line as "Ville, NomAn CodePostal". For example, Ville "A", NomAn "B"
            // and CodePostal "C" give "A, B C".
            string ligneVille = string.Format("{0}, {1} {2}", succursale.Ville, provinceParId.NomAn, succursale.CodePostal);
            string telephone = succursale.GetTelephonePrincipal(null, null);
            string siteWeb = succursale.SiteWeb;
            // Any failure while decompressing or converting the logo leaves image null, so the
            // header prints without a logo instead of stopping.
            Image image = null;
            try
            {
                // The logo is read from SuccursaleActive, not from the succursale chosen above. A
                // branch picked through idSuccursale therefore still shows the active branch's
                // logo, unless a division logo replaces it.
                if (Singleton.GetInstance.SuccursaleActive.LogoCompagnie != null)
                    image = (Bitmap)new ImageConverter().ConvertFrom(Methodes.DeCompressByteArray(Singleton.GetInstance.SuccursaleActive.LogoCompagnie));
            }
            catch
            {
            }
            // With billing by division, the header takes the division's identity when a command
            // with a positive ReferenceRensatix or an installer order exists. The command reference
            // takes precedence over the installer order.
            if (Singleton.GetInstance.Parametre.FacturationParDivision && (commande != null && commande.ReferenceRensatix > 0 || this.CommandePoseur != null))
            {
                // The outer condition guarantees that CommandePoseur is non-null whenever this
                // falls back to it. For example, a commande with ReferenceRensatix 5 loads the
                // transaction by reference 5. A null commande, or a reference of 0, loads it by
                // CommandePoseur.IdTransaction.
                Transaction tran = commande == null || commande.ReferenceRensatix <= 0
                    ? Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(this.CommandePoseur.IdTransaction, null, null, true)
                    : Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(commande.ReferenceRensatix, null, null);
                // A transaction without a division, or a null division, keeps the branch identity.
                Division division = tran.IdDivision.HasValue ? Singleton.GetInstance.GetDatabase.GetDivision.GetDivisionParID(tran.IdDivision.Value, null, null) : null;
                // Each division field replaces the branch value only when it is present. Blank or
                // missing fields keep what was set from the branch.
                if (division != null)
                {
                    // Only the first phone number of the division is printed. An empty list keeps
                    // the branch's main phone.
                    List<Division.Telephone> lstTelephonesParDivision = Singleton.GetInstance.GetDatabase.GetDivision.GetLstTelephonesParDivision(division.IdDivision);
                    Province province = null;
                    // A province is looked up only for a positive id. Otherwise province stays
                    // null and the city line uses the branch's province name.
                    if (division.IdProvince.HasValue && division.IdProvince.Value > 0)
                        province = Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(division.IdProvince.Value, null, null);
                    // This runs after the ImpNomSociete step, so a division name printed on
                    // documents wins over the company name.
                    if (division.ImprimerNomSurDocument)
                        nom = division.Nom;
                    if (!string.IsNullOrWhiteSpace(division.Adresse))
                        adresse = division.Adresse;
                    // Missing city or postal code fall back to SuccursaleActive, not to the
                    // succursale chosen above. The province falls back to provinceParId.
                    ligneVille = string.Format("{0}, {1} {2}", !string.IsNullOrWhiteSpace(division.Ville) ? division.Ville : Singleton.GetInstance.SuccursaleActive.Ville, province != null ? province.NomAn : provinceParId.NomAn, !string.IsNullOrWhiteSpace(division.CodePostal) ? division.CodePostal : Singleton.GetInstance.SuccursaleActive.CodePostal);
                    if (!string.IsNullOrWhiteSpace(division.SiteWeb))
                        siteWeb = division.SiteWeb;
                    if (lstTelephonesParDivision.Count > 0)
                        telephone = lstTelephonesParDivision[0].Numero;
                    // A non-empty division logo replaces the branch logo. Unlike the branch logo,
                    // this conversion is not inside the try block.
                    if (division.Logo != null && division.Logo.Length != 0)
                        image = (Bitmap)new ImageConverter().ConvertFrom(Methodes.DeCompressByteArray(division.Logo));
                }
            }
            // The logo is scaled into a 200 by 100 box at (10, 10), left of the text column that
            // starts at x 220.
            if (image != null)
                g.DrawImage(image, 10, 10, 200, 100);
            // Each identity line is drawn into a 440 wide box one fontNormal11 line tall. Text
            // that needs more room than the box is cut off by it.
            g.DrawString(nom.ToUpper(), fontNormal11, (Brush)brushNoir, (RectangleF)new Rectangle(220, (int)yPos, 440, fontNormal11.Height));
            // Only the name line gets 2 extra units of spacing below it.
            yPos += fontNormal11.GetHeight() + 2f;
            g.DrawString(adresse, fontNormal11, (Brush)brushNoir, (RectangleF)new Rectangle(220, (int)yPos, 440, fontNormal11.Height));
            yPos += fontNormal11.GetHeight();
            g.DrawString(ligneVille, fontNormal11, (Brush)brushNoir, (RectangleF)new Rectangle(220, (int)yPos, 440, fontNormal11.Height));
            yPos += fontNormal11.GetHeight();
            // The phone line uses a narrower 300 wide box. The number prints as stored, unlike the
            // adjustment case below, which formats it.
            g.DrawString("Téléphone/Phone : " + telephone, fontNormal11, (Brush)brushNoir, (RectangleF)new Rectangle(220, (int)yPos, 300, fontNormal11.Height));
            yPos += fontNormal11.GetHeight();
            g.DrawString(siteWeb, fontNormal11, (Brush)brushNoir, (RectangleF)new Rectangle(220, (int)yPos, 440, fontNormal11.Height));
            yPos += fontNormal11.GetHeight();
            // This must happen before the title widths and the switch below, because both read
            // appelePar.
            if (Ceuillette)
                this.appelePar = ImpTransaction.AppelePar.Ceuillette;
            // demiLargeurTitre and demiLargeurTitreAn are half-widths of the French and English titles, used by some cases
            // to centre a title around a fixed x.
            int demiLargeurTitre = largeurTexte(this.appeleParToString().ToUpper(), fontNormal11, ev.Graphics) / 2;
            int demiLargeurTitreAn = largeurTexte(this.appeleParToStringAn().ToUpper(), fontNormal11, ev.Graphics) / 2;
            // Stays empty for the deposit slip. bonDeVente prints it later as its number.
            string numeroSansZeros = "";
            if (this.appelePar != ImpTransaction.AppelePar.balanceCaisseBordereau)
            {
                // NoFacture is preferred, with numero as the fallback when NoFacture is empty.
                numeroSansZeros = NoFacture;
                if (numeroSansZeros == "")
                    numeroSansZeros = numero;
                // Leading zeros are removed, so "000452" becomes "452". A value made only of
                // zeros, such as "000", becomes empty.
                numeroSansZeros = numeroSansZeros.TrimStart('0');
                int demiLargeurNumero = largeurTexte(numeroSansZeros.ToUpper(), fontNormal11, ev.Graphics) / 2;
                // The two adjustment kinds get no barcode. A delivery gets a 500 wide box at x
                // 425, centred near x 675. Every other kind except the deposit slip gets a 235
                // wide box at x 565, centred near x 682. All barcodes start at the top of the
                // page, y 0.
                if ((this.appelePar == ImpTransaction.AppelePar.ajustementFacture || this.appelePar == ImpTransaction.AppelePar.periodeAjustFacture) || this.appelePar == ImpTransaction.AppelePar.livraison)
                {
                    if (this.appelePar == ImpTransaction.AppelePar.livraison)
                        g.DrawString("*" + numeroSansZeros + "*", fontBarCode, (Brush)brushNoir, (RectangleF)new Rectangle(425, 0, 500, fontBarCode.Height), StringFormat1);
                }
                else
                    g.DrawString("*" + numeroSansZeros + "*", fontBarCode, (Brush)brushNoir, (RectangleF)new Rectangle(565, 0, 235, fontBarCode.Height), StringFormat1);
            }
            // Draws the title block for the print kind. Each case also draws its own separator
            // line, either at y 265 or at y 256. A value with no case draws no title block but
            // still gets the corner marks and band below.
            switch (this.appelePar)
            {
                case ImpTransaction.AppelePar.bonDeCommande:
                    // Titles are centred in a 200 wide box at x 615, stacked one fontNormal11 line apart,
                    // followed by the large number.
                    g.DrawString(this.appeleParToString().ToUpper(), fontBase, brushNoir, new Rectangle(615, 40, 200, fontNormal11.Height), StringFormat1);
                    g.DrawString(this.appeleParToStringAn().ToUpper(), fontBase, brushNoir, new Rectangle(615, 40 + fontNormal11.Height, 200, fontNormal11.Height), StringFormat1);
                    g.DrawString(numero, fontNumeroGras18, brushNoir, new Rectangle(615, 40 + fontNormal11.Height * 2, 200, fontNumeroGras18.Height), StringFormat1);
                    // Labels follow the interface language. commande.Date is read here, so this
                    // kind needs a non-null commande.
                    if (!Langue.IsAnglais())
                    {
                        g.DrawString("COMMANDE : " + commande.Date.ToLongDateString(), fontNormal8, brushNoir, new Rectangle(620, 110, 200, fontNormal8.Height));
                        g.DrawString("PAGE : " + page.ToString(), fontNormal8, brushNoir, new Rectangle(620, 110 + fontNormal8.Height, 200, fontNormal8.Height));
                        // A reference equal to "0" is treated as absent and its line is skipped.
                        if (reference != "0")
                            g.DrawString("RÉF. : " + reference, fontNormal8, brushNoir, new Rectangle(620, 110 + fontNormal8.Height * 2, 200, fontNormal8.Height));
                    }
                    else
                    {
                        g.DrawString("ORDER : " + commande.Date.ToLongDateString(), fontNormal8, brushNoir, new Rectangle(620, 110, 200, fontNormal8.Height));
                        g.DrawString("PAGE : " + page.ToString(), fontNormal8, brushNoir, new Rectangle(620, 110 + fontNormal8.Height, 200, fontNormal8.Height));
                        if (reference != "0")
                            g.DrawString("REF. : " + reference, fontNormal8, brushNoir, new Rectangle(620, 110 + fontNormal8.Height * 2, 200, fontNormal8.Height));
                    }
                    // The separator at y 265 is also the top of the 40 high band drawn later for
                    // this kind, so the band hangs directly under the line.
                    g.DrawLine(pen, 21, 265, 799, 265);
                    break;
                case ImpTransaction.AppelePar.ajustementFacture:
                case ImpTransaction.AppelePar.periodeAjustFacture:
                    // The adjustment titles are left aligned at x 650 with no number. Below them,
                    // the supplier block sits on the left and this document's own identity is
                    // printed as the sold-to party on the right.
                    g.DrawString(this.appeleParToString().ToUpper(), fontBase, (Brush)brushNoir, (RectangleF)new Rectangle(650, 40, 205, fontNormal11.Height));
                    g.DrawString(this.appeleParToStringAn().ToUpper(), fontBase, (Brush)brushNoir, (RectangleF)new Rectangle(650, 40 + fontNormal11.Height, 200, fontNormal11.Height));
                    g.DrawString("PAGE : " + page.ToString(), fontNormal8, (Brush)brushNoir, (RectangleF)new Rectangle(650, 100 + fontNormal11.Height, 200, fontNormal8.Height));
                    g.DrawLine(pen, 21, 265, 799, 265);
                    // The supplier is looked up by noFournisseur. Its name and address fill the
                    // left block.
                    Fournisseur fournisseurParNumero = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(noFournisseur, null, null, 0, null, null);
                    invalidNumber = false;
                    g.DrawString("FOURNISSEUR/SUPPLIER :", fontNormal11, (Brush)brushNoir, (RectangleF)new Rectangle(30, 155, 240, fontNormal11.Height));
                    g.DrawString(fournisseurParNumero.Nom.ToUpper(), fontNormal11, (Brush)brushNoir, (RectangleF)new Rectangle(50, 160 + fontNormal11.Height, 400, fontNormal11.Height));
                    // The address box is two lines tall and 180 wide, so a long address wraps onto
                    // a second line.
                    g.DrawString(fournisseurParNumero.Adresse, fontNormal11, (Brush)brushNoir, (RectangleF)new Rectangle(50, 160 + fontNormal11.Height * 2, 180, fontNormal11.Height * 2));
                    invalidNumber = false;
                    g.DrawString("VENDU À/SOLD TO :", fontNormal11, (Brush)brushNoir, (RectangleF)new Rectangle(420, 155, 240, fontNormal11.Height));
                    // nom, adresse and telephone here are the final identity values, including any
                    // division override.
                    g.DrawString(nom.ToUpper(), fontNormal11, (Brush)brushNoir, (RectangleF)new Rectangle(440, 160 + fontNormal11.Height, 400, fontNormal11.Height));
                    g.DrawString(adresse, fontNormal11, (Brush)brushNoir, (RectangleF)new Rectangle(440, 160 + fontNormal11.Height * 2, 200, fontNormal11.Height * 2));
                    // Unlike the identity column, the phone number is passed through
                    // Methodes.formatTelephone before printing.
                    g.DrawString("Téléphone/Phone : " + Methodes.formatTelephone(telephone, ref invalidNumber), fontNormal11, (Brush)brushNoir, (RectangleF)new Rectangle(440, 160 + fontNormal11.Height * 4, 240, fontNormal11.Height));
                    break;
                case ImpTransaction.AppelePar.reception:
                    // Each title starts at 720 minus its own half width, so both centre on x 720.
                    // For example, a title 120 wide starts at 660.
                    g.DrawString(this.appeleParToString().ToUpper(), fontBase, (Brush)brushNoir, (RectangleF)new Rectangle(720 - demiLargeurTitre, 40, 205, fontNormal11.Height));
                    g.DrawString(this.appeleParToStringAn().ToUpper(), fontBase, (Brush)brushNoir, (RectangleF)new Rectangle(720 - demiLargeurTitreAn, 40 + fontNormal11.Height, 205, fontNormal11.Height));
                    // The number is left aligned at x 620 rather than centred.
                    g.DrawString(numero, fontNumeroGras18, (Brush)brushNoir, (RectangleF)new Rectangle(620, 40 + fontNormal11.Height * 2, 200, fontNumeroGras18.Height));
                    if (!Langue.IsAnglais())
                    {
                        // DateTime.Now prints the day the page is printed, not a transaction date.
                        g.DrawString("IMPRIMÉ LE : " + DateTime.Now.ToLongDateString(), fontNormal8, (Brush)brushNoir, (RectangleF)new Rectangle(650, 100, 200, fontNormal8.Height));
                        g.DrawString("PAGE : " + page.ToString(), fontNormal8, (Brush)brushNoir, (RectangleF)new Rectangle(650, 100 + fontNormal11.Height, 200, fontNormal8.Height));
                        // Unlike bonDeCommande, the reference is printed even when it is "0".
                        g.DrawString("RÉF. : " + reference, fontNormal8, (Brush)brushNoir, (RectangleF)new Rectangle(650, 100 + fontNormal11.Height * 2, 200, fontNormal8.Height));
                    }
                    else
                    {
                        g.DrawString("PRINTED ON : " + DateTime.Now.ToLongDateString(), fontNormal8, (Brush)brushNoir, (RectangleF)new Rectangle(650, 100, 200, fontNormal8.Height));
                        g.DrawString("PAGE : " + page.ToString(), fontNormal8, (Brush)brushNoir, (RectangleF)new Rectangle(650, 100 + fontNormal11.Height, 200, fontNormal8.Height));
                        g.DrawString("REF. : " + reference, fontNormal8, (Brush)brushNoir, (RectangleF)new Rectangle(650, 100 + fontNormal11.Height * 2, 200, fontNormal8.Height));
                    }
                    g.DrawLine(pen, 21, 265, 799, 265);
                    break;
                case ImpTransaction.AppelePar.receptionTransfert:
                    // The French title's half-width demiLargeurTitre is reused to place the fixed
                    // "RÉCEPTION/RECEPTION" line and the combined title.
                    g.DrawString("RÉCEPTION/RECEPTION", fontBase, (Brush)brushNoir, (RectangleF)new Rectangle(680 - demiLargeurTitre, 40, 205, fontNormal11.Height));
                    // The English and French titles are joined with a slash on a single line under
                    // the fixed reception line.
                    g.DrawString(this.appeleParToString().ToUpper() + "/" + this.appeleParToStringAn().ToUpper(), fontBase, (Brush)brushNoir, (RectangleF)new Rectangle(680 - demiLargeurTitre, 40 + fontNormal11.Height, 205, fontNormal11.Height));
                    g.DrawString(numero, fontNumeroGras18, (Brush)brushNoir, (RectangleF)new Rectangle(620, 40 + fontNormal11.Height * 2, 200, fontNumeroGras18.Height));
                    if (!Langue.IsAnglais())
                    {
                        // The date, page and reference lines are placed the same way as in the
                        // reception case.
                        g.DrawString("IMPRIMÉ LE : " + DateTime.Now.ToLongDateString(), fontNormal8, (Brush)brushNoir, (RectangleF)new Rectangle(650, 100, 200, fontNormal8.Height));
                        g.DrawString("PAGE : " + page.ToString(), fontNormal8, (Brush)brushNoir, (RectangleF)new Rectangle(650, 100 + fontNormal11.Height, 200, fontNormal8.Height));
                        g.DrawString("RÉF. : " + reference, fontNormal8, (Brush)brushNoir, (RectangleF)new Rectangle(650, 100 + fontNormal11.Height * 2, 200, fontNormal8.Height));
                    }
                    else
                    {
                        g.DrawString("PRINTED ON : " + DateTime.Now.ToLongDateString(), fontNormal8, (Brush)brushNoir, (RectangleF)new Rectangle(650, 100, 200, fontNormal8.Height));
                        g.DrawString("PAGE : " + page.ToString(), fontNormal8, (Brush)brushNoir, (RectangleF)new Rectangle(650, 100 + fontNormal11.Height, 200, fontNormal8.Height));
                        g.DrawString("REF. : " + reference, fontNormal8, (Brush)brushNoir, (RectangleF)new Rectangle(650, 100 + fontNormal11.Height * 2, 200, fontNormal8.Height));
                    }
                    g.DrawLine(pen, 21, 265, 799, 265);
                    break;
                case ImpTransaction.AppelePar.bonDeTransfert:
                    // The combined title starts at 690 minus only the French half width. The
                    // joined text is wider than the French title alone, so its centre falls to the
                    // right of x 690.
                    g.DrawString(this.appeleParToString().ToUpper() + "/" + this.appeleParToStringAn().ToUpper(), fontBase, (Brush)brushNoir, (RectangleF)new Rectangle(690 - demiLargeurTitre, 40, 205, fontNormal11.Height));
                    // The number sits at a fixed point, x 670 and y 60, and is not centred.
                    g.DrawString(numero, fontNumeroGras18, (Brush)brushNoir, (RectangleF)new Rectangle(670, 60, 200, fontNumeroGras18.Height));
                    if (!Langue.IsAnglais())
                    {
                        g.DrawString("IMPRIMÉ LE : " + DateTime.Now.ToLongDateString(), fontNormal8, (Brush)brushNoir, (RectangleF)new Rectangle(650, 100, 200, fontNormal8.Height));
                        // This kind prints no reference line.
                        g.DrawString("PAGE : " + page.ToString(), fontNormal8, (Brush)brushNoir, (RectangleF)new Rectangle(650, 100 + fontNormal11.Height, 200, fontNormal8.Height));
                    }
                    else
                    {
                        g.DrawString("PRINTED ON : " + DateTime.Now.ToLongDateString(), fontNormal8, (Brush)brushNoir, (RectangleF)new Rectangle(650, 100, 200, fontNormal8.Height));
                        g.DrawString("PAGE : " + page.ToString(), fontNormal8, (Brush)brushNoir, (RectangleF)new Rectangle(650, 100 + fontNormal11.Height, 200, fontNormal8.Height));
                    }
                    g.DrawLine(pen, 21, 265, 799, 265);
                    break;
                case ImpTransaction.AppelePar.livraison:
                    // The titles and number are centred like those of bonDeCommande.
                    g.DrawString(this.appeleParToString().ToUpper(), fontBase, (Brush)brushNoir, (RectangleF)new Rectangle(615, 40, 200, fontNormal11.Height), StringFormat1);
                    g.DrawString(this.appeleParToStringAn().ToUpper(), fontBase, (Brush)brushNoir, (RectangleF)new Rectangle(615, 40 + fontNormal11.Height, 200, fontNormal11.Height), StringFormat1);
                    g.DrawString(numero, fontNumeroGras18, (Brush)brushNoir, (RectangleF)new Rectangle(615, 40 + fontNormal11.Height * 2, 200, fontNumeroGras18.Height), StringFormat1);
                    if (!Langue.IsAnglais())
                    {
                        // Unlike the other kinds, the printing date and page go on the left at y
                        // 120 in the 7 point font, under the logo area.
                        g.DrawString("Imprimé le : " + DateTime.Now.ToLongDateString(), fontNormal7, (Brush)brushNoir, (RectangleF)new Rectangle(20, 120, 200, fontNormal7.Height));
                        g.DrawString("Page : " + page.ToString(), fontNormal7, (Brush)brushNoir, (RectangleF)new Rectangle(200, 120, 200, fontNormal7.Height));
                    }
                    else
                    {
                        g.DrawString("Printed on : " + DateTime.Now.ToLongDateString(), fontNormal7, (Brush)brushNoir, (RectangleF)new Rectangle(20, 120, 200, fontNormal7.Height));
                        g.DrawString("Page : " + page.ToString(), fontNormal7, (Brush)brushNoir, (RectangleF)new Rectangle(200, 120, 200, fontNormal7.Height));
                    }
                    g.DrawLine(pen, 21, 265, 799, 265);
                    break;
                case ImpTransaction.AppelePar.commandePoseur:
                    g.DrawString(this.appeleParToString().ToUpper(), fontBase, (Brush)brushNoir, (RectangleF)new Rectangle(615, 40, 200, fontNormal11.Height), StringFormat1);
                    g.DrawString(this.appeleParToStringAn().ToUpper(), fontBase, (Brush)brushNoir, (RectangleF)new Rectangle(615, 40 + fontNormal11.Height, 200, fontNormal11.Height), StringFormat1);
                    g.DrawString(numero, fontNumeroGras18, (Brush)brushNoir, (RectangleF)new Rectangle(615, 40 + fontNormal11.Height * 2, 200, fontNumeroGras18.Height), StringFormat1);
                    // Holds the extra vertical offset for the date line. It stays 0 unless the
                    // change notice is drawn.
                    int decalageDate = 0;
                    // Counts detail lines whose previous quantity or cost differs from the current
                    // one. A null QuantiteAvant or CoutAvant means there is no earlier value, and
                    // that field does not count. For example, QuantiteAvant 3 with Quantite 5
                    // counts, while QuantiteAvant null with CoutAvant equal to Cout does not. A
                    // count above 0 means at least one line changed.
                    if (LstDtlCommandePoseur.Count<CommandePoseur.Detail>((Func<CommandePoseur.Detail, bool>)(dtl =>
                    {
                        decimal? quantiteAvant = dtl.QuantiteAvant;
                        decimal quantite1 = dtl.Quantite;
                        if (quantiteAvant.HasValue && quantiteAvant.Value != quantite1)
                            return true;
                        decimal? coutAvant = dtl.CoutAvant;
                        decimal cout1 = dtl.Cout;
                        return coutAvant.HasValue && coutAvant.Value != cout1;
                    })) > 0)
                    {
                        // The black box is sized to the measured text so the white text appears
                        // inverted. decalageDate pushes the date line down by one line when the box is
                        // drawn.
                        SizeF sizeF = !Langue.IsAnglais() ? g.MeasureString("*** AVIS DE CHANGEMENT ***", fontBase) : g.MeasureString("*** NOTICE OF CHANGE ***", fontBase);
                        g.FillRectangle((Brush)brushNoir, new RectangleF(620f, 110f, sizeF.Width, fontBase.Height));
                        if (Langue.IsAnglais())
                            g.DrawString("*** NOTICE OF CHANGE ***", fontBase, (Brush)brushBlanc, (RectangleF)new Rectangle(620, 110, 200, fontBase.Height));
                        else
                            g.DrawString("*** AVIS DE CHANGEMENT ***", fontBase, (Brush)brushBlanc, (RectangleF)new Rectangle(620, 110, 200, fontBase.Height));
                        decalageDate = fontBase.Height;
                    }
                    // The date line is labelled as the handover day and uses DateTime.Now.
                    if (!Langue.IsAnglais())
                        g.DrawString("Remis le : " + DateTime.Now.ToLongDateString(), fontNormal8, (Brush)brushNoir, (RectangleF)new Rectangle(620, 110 + decalageDate, 200, fontNormal8.Height));
                    else
                        g.DrawString("Delivered on : " + DateTime.Now.ToLongDateString(), fontNormal8, (Brush)brushNoir, (RectangleF)new Rectangle(620, 110 + decalageDate, 200, fontNormal8.Height));
                    g.DrawLine(pen, 21, 265, 799, 265);
                    break;
                case ImpTransaction.AppelePar.mesure:
                    // The titles and number are centred, followed by the printing date and page in
                    // the 8 point font.
                    g.DrawString(this.appeleParToString().ToUpper(), fontBase, (Brush)brushNoir, (RectangleF)new Rectangle(615, 40, 200, fontNormal11.Height), StringFormat1);
                    g.DrawString(this.appeleParToStringAn().ToUpper(), fontBase, (Brush)brushNoir, (RectangleF)new Rectangle(615, 40 + fontNormal11.Height, 200, fontNormal11.Height), StringFormat1);
                    g.DrawString(numero, fontNumeroGras18, (Brush)brushNoir, (RectangleF)new Rectangle(615, 40 + fontNormal11.Height * 2, 200, fontNumeroGras18.Height), StringFormat1);
                    if (!Langue.IsAnglais())
                    {
                        g.DrawString("IMPRIMÉ LE : " + DateTime.Now.ToLongDateString(), fontNormal8, (Brush)brushNoir, (RectangleF)new Rectangle(620, 110, 200, fontNormal8.Height));
                        g.DrawString("PAGE : " + page.ToString(), fontNormal8, (Brush)brushNoir, (RectangleF)new Rectangle(620, 110 + fontNormal8.Height, 200, fontNormal8.Height));
                    }
                    else
                    {
                        g.DrawString("PRINTED ON : " + DateTime.Now.ToLongDateString(), fontNormal8, (Brush)brushNoir, (RectangleF)new Rectangle(620, 110, 200, fontNormal8.Height));
                        g.DrawString("PAGE : " + page.ToString(), fontNormal8, (Brush)brushNoir, (RectangleF)new Rectangle(620, 110 + fontNormal8.Height, 200, fontNormal8.Height));
                    }
                    g.DrawLine(pen, 21, 265, 799, 265);
                    break;
                case ImpTransaction.AppelePar.facture:
                    // A cancelled transaction gets fixed cancelled titles. Otherwise the sign of
                    // the totals decides between a credit title and the normal invoice title.
                    if (this.TransactionClient.TypeTransaction == Transaction.TypeDeTransaction.annule)
                    {
                        g.DrawString("B.V. ANNULÉE", fontBase, (Brush)brushNoir, (RectangleF)new Rectangle(615, 40, 200, fontNormal11.Height), StringFormat1);
                        g.DrawString("P.A. CANCELLED", fontBase, (Brush)brushNoir, (RectangleF)new Rectangle(615, 40 + fontNormal11.Height, 200, fontNormal11.Height), StringFormat1);
                    }
                    else
                    {
                        GetDatabase.StructTotaux totaux = Singleton.GetInstance.GetDatabase.GetFacturation.GetTotaux(this.TransactionClient.IdTransaction, null, null);
                        // The total is subtotal plus both taxes. For example, -100 + -5 + -10 =
                        // -115 is below zero and prints as a credit. A total of exactly zero
                        // prints as an invoice.
                        if (totaux.soustotal + totaux.taxe1 + totaux.taxe2 < Decimal.Zero)
                        {
                            g.DrawString("CRÉDIT/CREDIT", fontBase, (Brush)brushNoir, (RectangleF)new Rectangle(615, 40, 200, fontNormal11.Height), StringFormat1);
                            if (Langue.IsAnglais())
                                g.DrawString("Credit date " + this.dateFacture.ToLongDateString(), fontNormal8, (Brush)brushNoir, (RectangleF)new Rectangle(620, 110 - fontNormal11.Height, 200, fontNormal8.Height));
                            else
                                g.DrawString("Date de crédit " + this.dateFacture.ToLongDateString(), fontNormal8, (Brush)brushNoir, (RectangleF)new Rectangle(620, 110 - fontNormal11.Height, 200, fontNormal8.Height));
                        }
                        else
                        {
                            g.DrawString(this.appeleParToString().ToUpper() + "/" + this.appeleParToStringAn().ToUpper(), fontBase, (Brush)brushNoir, (RectangleF)new Rectangle(615, 40, 200, fontNormal11.Height), StringFormat1);
                            // The date label text comes from Langue.GetChaine, so it follows the
                            // interface language.
                            g.DrawString(Langue.GetChaine("DateFacture") + " " + this.dateFacture.ToLongDateString(), fontNormal8, (Brush)brushNoir, (RectangleF)new Rectangle(620, 110 - fontNormal11.Height, 200, fontNormal8.Height));
                        }
                    }
                    // NoFacture is drawn untrimmed, in the second title row at 40 plus one line.
                    g.DrawString(NoFacture.ToUpper(), fontNumeroGras18, (Brush)brushNoir, (RectangleF)new Rectangle(615, 40 + fontNormal11.Height, 200, fontNumeroGras18.Height), StringFormat1);
                    // facture, bonDeVente, soumission and Ceuillette draw their separator at y
                    // 256. The other cases draw it at y 265.
                    g.DrawLine(pen, 21, 256, 799, 256);
                    break;
                case ImpTransaction.AppelePar.bonDeVente:
                    // The title depends on the transaction type: cancelled, invoice type (the
                    // overall transaction title) or the normal titles for this kind.
                    if (this.TransactionClient.TypeTransaction == Transaction.TypeDeTransaction.annule)
                    {
                        g.DrawString("B.V. ANNULÉE", fontBase, (Brush)brushNoir, (RectangleF)new Rectangle(615, 40, 200, fontNormal11.Height), StringFormat1);
                        g.DrawString("P.A. CANCELLED", fontBase, (Brush)brushNoir, (RectangleF)new Rectangle(615, 40 + fontNormal11.Height, 200, fontNormal11.Height), StringFormat1);
                    }
                    else if (this.TransactionClient.TypeTransaction == Transaction.TypeDeTransaction.facture)
                    {
                        g.DrawString("Dossier global".ToUpper(), fontBase, (Brush)brushNoir, (RectangleF)new Rectangle(615, 40, 200, fontNormal11.Height), StringFormat1);
                        g.DrawString("Overall transaction".ToUpper(), fontBase, (Brush)brushNoir, (RectangleF)new Rectangle(615, 40 + fontNormal11.Height, 200, fontNormal11.Height), StringFormat1);
                    }
                    else
                    {
                        g.DrawString(this.appeleParToString().ToUpper(), fontBase, (Brush)brushNoir, (RectangleF)new Rectangle(615, 40, 200, fontNormal11.Height), StringFormat1);
                        g.DrawString(this.appeleParToStringAn().ToUpper(), fontBase, (Brush)brushNoir, (RectangleF)new Rectangle(615, 40 + fontNormal11.Height, 200, fontNormal11.Height), StringFormat1);
                    }
                    Font fontNumeroAffiche = fontNormal11;
                    // When NoFacture holds the localized "LignesNF" text, the number is drawn in
                    // the regular font instead of the large bold one. numeroSansZeros holds the trimmed
                    // NoFacture or numero from above.
                    if (NoFacture != Langue.GetChaine("LignesNF"))
                        fontNumeroAffiche = fontNumeroGras18;
                    g.DrawString(numeroSansZeros.ToUpper(), fontNumeroAffiche, (Brush)brushNoir, (RectangleF)new Rectangle(615, 40 + fontNormal11.Height * 2, 200, fontNumeroAffiche.Height), StringFormat1);
                    // The date label comes from Langue.GetChaine and the date comes from
                    // dateFacture.
                    g.DrawString(Langue.GetChaine("DateTransaction") + " " + this.dateFacture.ToLongDateString(), fontNormal8, (Brush)brushNoir, (RectangleF)new Rectangle(620, 110, 200, fontNormal8.Height));
                    g.DrawLine(pen, 21, 256, 799, 256);
                    break;
                case ImpTransaction.AppelePar.soumission:
                    // The titles and number are centred in the same three rows as bonDeCommande.
                    g.DrawString(this.appeleParToString().ToUpper(), fontBase, (Brush)brushNoir, (RectangleF)new Rectangle(615, 40, 200, fontNormal11.Height), StringFormat1);
                    g.DrawString(this.appeleParToStringAn().ToUpper(), fontBase, (Brush)brushNoir, (RectangleF)new Rectangle(615, 40 + fontNormal11.Height, 200, fontNormal11.Height), StringFormat1);
                    g.DrawString(numero, fontNumeroGras18, (Brush)brushNoir, (RectangleF)new Rectangle(615, 40 + fontNormal11.Height * 2, 200, fontNumeroGras18.Height), StringFormat1);
                    // The quotation date line is placed at y 110 and comes from dateFacture.
                    if (!Langue.IsAnglais())
                        g.DrawString("Date de soum. " + this.dateFacture.ToLongDateString(), fontNormal8, (Brush)brushNoir, (RectangleF)new Rectangle(620, 110, 200, fontNormal8.Height));
                    else
                        g.DrawString("Quotation date " + this.dateFacture.ToLongDateString(), fontNormal8, (Brush)brushNoir, (RectangleF)new Rectangle(620, 110, 200, fontNormal8.Height));
                    g.DrawLine(pen, 21, 256, 799, 256);
                    break;
                case ImpTransaction.AppelePar.Ceuillette:
                    g.DrawString(this.appeleParToString().ToUpper(), fontBase, (Brush)brushNoir, (RectangleF)new Rectangle(615, 40, 200, fontNormal11.Height), StringFormat1);
                    g.DrawString(this.appeleParToStringAn().ToUpper(), fontBase, (Brush)brushNoir, (RectangleF)new Rectangle(615, 40 + fontNormal11.Height, 200, fontNormal11.Height), StringFormat1);
                    // The printing date has no label and sits at y 105. The page line below it is
                    // placed from fontNormal11's height.
                    g.DrawString(DateTime.Now.ToLongDateString(), fontNormal8, (Brush)brushNoir, (RectangleF)new Rectangle(620, 105, 200, fontNormal8.Height));
                    g.DrawString("Page : " + page.ToString(), fontNormal8, (Brush)brushNoir, (RectangleF)new Rectangle(620, 100 + fontNormal11.Height, 200, fontNormal8.Height));
                    g.DrawString(numero, fontNumeroGras18, (Brush)brushNoir, (RectangleF)new Rectangle(615, 40 + fontNormal11.Height * 2, 200, fontNumeroGras18.Height), StringFormat1);
                    g.DrawLine(pen, 21, 256, 799, 256);
                    break;
                case ImpTransaction.AppelePar.balanceCaisseBordereau:
                    // The deposit slip gets only its two titles. It has no number, no barcode, no
                    // separator and, as checked below, no band.
                    g.DrawString("BORDEREAU DE DÉPÔT", fontNormal11, (Brush)brushNoir, (RectangleF)new Rectangle(600, 40, 200, fontNormal11.Height), StringFormat1);
                    g.DrawString("DEPOSIT SLIP", fontNormal11, (Brush)brushNoir, (RectangleF)new Rectangle(600, 40 + fontNormal11.Height, 200, fontNormal11.Height), StringFormat1);
                    break;
            }
            // Every kind gets two L-shaped corner marks, 40 units per arm, at the top-left (20,
            // 150) and top-right (800, 150). Their arms run down to y 190.
            g.DrawLine(pen, 20, 150, 60, 150);
            g.DrawLine(pen, 20, 150, 20, 190);
            g.DrawLine(pen, 760, 150, 800, 150);
            g.DrawLine(pen, 800, 150, 800, 190);
            // The shaded band is skipped only for the deposit slip.
            if (this.appelePar != ImpTransaction.AppelePar.balanceCaisseBordereau)
            {
                if (this.appelePar == ImpTransaction.AppelePar.bonDeVente || this.appelePar == ImpTransaction.AppelePar.facture || this.appelePar == ImpTransaction.AppelePar.soumission)
                {
                    // The band position is derived from font heights. With fontNormal11 at about 19.5 and
                    // fontNormal9 at about 16, it is 280 - 39 + 96, or about 337. This matches the lower
                    // header of these kinds, whose separator is at 256.
                    Rectangle rect = new Rectangle(21, (int)(280f - fontNormal11.GetHeight() * 2f + fontNormal9.GetHeight() * 6f), 778, 40);
                    // With an angle of 90 degrees, the gradient runs down the rectangle, from
                    // white at the top to light gray at the bottom.
                    g.FillRectangle((Brush)new LinearGradientBrush(rect, Color.White, Color.LightGray, 90f), rect);
                }
                else
                {
                    // For these kinds, the band top at y 265 lines up with the separator they drew
                    // at y 265.
                    Rectangle rect = new Rectangle(21, 265, 778, 40);
                    g.FillRectangle((Brush)new LinearGradientBrush(rect, Color.White, Color.LightGray, 90f), rect);
                }
            }
            // Only the two adjustment kinds go on to draw column captions. Every other kind
            // returns here.
            if (this.appelePar != ImpTransaction.AppelePar.ajustementFacture && this.appelePar != ImpTransaction.AppelePar.periodeAjustFacture)
                return;
            // The captions sit at y 275, inside the 265 to 305 band. French is on the first row
            // and English on the second, except ITEM, which has one row.
            Font fontTimes8 = new Font("Times New Roman", 8f);
            g.DrawString("ITEM", fontTimes8, (Brush)brushNoir, (RectangleF)new Rectangle(25, 275, 60, fontTimes8.Height));
            g.DrawString("COÛT", fontTimes8, (Brush)brushNoir, (RectangleF)new Rectangle(575, 275, 60, fontTimes8.Height));
            g.DrawString("COST", fontTimes8, (Brush)brushNoir, (RectangleF)new Rectangle(575, 275 + fontTimes8.Height, 60, fontTimes8.Height));
            // The cost, invoiced cost and difference columns start at x 575, 620 and 720, from
            // left to right.
            g.DrawString("COÛT FACTURÉ", fontTimes8, (Brush)brushNoir, (RectangleF)new Rectangle(620, 275, 140, fontTimes8.Height));
            g.DrawString("INVOICED COST", fontTimes8, (Brush)brushNoir, (RectangleF)new Rectangle(620, 275 + fontTimes8.Height, 140, fontTimes8.Height));
            g.DrawString("DIFFÉRENCE", fontTimes8, (Brush)brushNoir, (RectangleF)new Rectangle(720, 275, 110, fontTimes8.Height));
            g.DrawString("DIFFERENCE", fontTimes8, (Brush)brushNoir, (RectangleF)new Rectangle(720, 275 + fontTimes8.Height, 110, fontTimes8.Height));
        }
    }
}
