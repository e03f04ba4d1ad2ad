/*
 * Draws the top part of a printed sales page: the document title and reference with a barcode, the
 * issuer's name and contact block with its logo, the sold-to and shipped-to addresses, a grid of
 * bilingual details such as customer number, taxes and payment terms, and the headings of the item
 * columns. The document source is read from class fields, tested in the order transactionEnCours,
 * inscriptionEnCours, then multiTransaction, so at most one of them shapes each branch. The
 * idFacture field picks between the base document and one stored invoice, whose number, date,
 * bill-to client and ship-to address then replace the document's own. Every database lookup goes
 * through Singleton.GetInstance.GetDatabase2 with the same commande argument. Positions are fixed
 * page coordinates offset by measured font heights. The sold-to block is handed to ImprimerVenduA,
 * and afficherDossierClient, afficherQte and afficherPrix switch parts of the header on or off.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Net.Mail;
using System.Windows.Forms;
using WELMEVEX;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using Facture = RENSATIX.Entites.Transaction.Facture;
using Province = RENSATIX.Comptabilite.Province;
using Image = System.Drawing.Image;

namespace RENSATIX.Impression
{
    public partial class ImpTransaction : PrintDocument
    {
        /// <summary>
        /// Takes the page's print event and the customer the document belongs to, and returns
        /// nothing: every piece is drawn straight onto ev.Graphics. client is dereferenced
        /// unconditionally further down (its number, ids and terms), so it must not be null. The
        /// fixed x positions used throughout span roughly 20 to 815.
        /// </summary>
        private void Entete(PrintPageEventArgs ev, RENSATIX.Comptabilite.Client client)
        {
            Graphics graphics = ev.Graphics;
            // Fonts are named by style and point size. Their Height or GetHeight() serves as the
            // line step for most rows below, so changing a size moves every row built from it.
            Font policeNormale11 = new Font("Segoe UI", 11f);
            Font policeNormale10 = new Font("Segoe UI", 10f);
            Font policeGras18 = new Font("Segoe UI", 18f, FontStyle.Bold);
            Font policeItalique6 = new Font("Segoe UI", 6f, FontStyle.Italic);
            Font policeNormale7 = new Font("Segoe UI", 7f);
            Font policeNormale8 = new Font("Segoe UI", 8f);
            Font policeGras8 = new Font("Segoe UI", 8f, FontStyle.Bold);
            Font policeGrasSouligne8 = new Font("Segoe UI", 8f, FontStyle.Bold | FontStyle.Underline);
            SolidBrush pinceauNoir = new SolidBrush(Color.Black);
            Pen penBlack = new Pen(Color.Black);
            // alignDroite right-aligns text inside its rectangle and alignCentre centres it. The
            // title block and the price headings rely on these instead of measuring text.
            StringFormat alignDroite = new StringFormat();
            alignDroite.Alignment = StringAlignment.Far;
            StringFormat alignCentre = new StringFormat();
            alignCentre.Alignment = StringAlignment.Center;
            System.Drawing.Text.PrivateFontCollection privateFontCollection;
            // The barcode font is loaded from the params folder under the application's base
            // directory. privateFontCollection receives the collection the family came from and
            // stays a live local while policeCodeBarres is used.
            FontFamily familyFont = LoadFontFamily(AppDomain.CurrentDomain.BaseDirectory + "params\\FREE3OF9.TTF".ToString(), out privateFontCollection);
            Font policeCodeBarres = new Font(familyFont, 36f);
            // Title block in the upper right: a French title at y=40, its English label one
            // 10-point line lower, the reference as a barcode across the top, the reference again
            // in large bold text, and a dated line at y=110. Only the first non-null source among
            // transactionEnCours, inscriptionEnCours and multiTransaction is drawn here. When all
            // three are null, this block stays blank.
            if(transactionEnCours != null)
            {
                // When afficherDossierClient is set, a transaction's type-based title, barcode and
                // reference are replaced by a fixed bilingual heading and a two-line notice that
                // the page is not an invoice.
                if (afficherDossierClient)
                {
                    graphics.DrawString("DOSSIER DU CLIENT", policeNormale10, pinceauNoir, new Rectangle(615, 40, 200, Convert.ToInt32(policeNormale10.Height)), alignCentre);
                    graphics.DrawString("CUSTOMER FILE", policeNormale10, pinceauNoir, new Rectangle(615, 40 + Convert.ToInt32(policeNormale10.Height), 200, Convert.ToInt32(policeNormale10.Height)), alignCentre);

                    // The notice starts three 10-point lines below y=40, which leaves one empty
                    // row under the English heading. Its second line is offset by the 6-point font
                    // height.
                    graphics.DrawString("Ceci n'est pas une facture", policeItalique6, pinceauNoir, new Rectangle(615, 40 + Convert.ToInt32(policeNormale10.Height) * 3, 200, Convert.ToInt32(policeItalique6.Height)), alignCentre);
                    graphics.DrawString("This is not an invoice", policeItalique6, pinceauNoir, new Rectangle(615, 40 + Convert.ToInt32(policeNormale10.Height) * 3 + policeItalique6.Height, 200, Convert.ToInt32(policeItalique6.Height)), alignCentre);

                }
                else
                {




                    // The title depends on the transaction type. Types without a case here draw no
                    // title, barcode, reference or date.
                    switch (transactionEnCours.TypeTransaction)
                    {
                        

                        case TypeDeTransaction.soumission:
                            graphics.DrawString("SOUMISSION", policeNormale10, pinceauNoir, new Rectangle(615, 40, 200, Convert.ToInt32(policeNormale10.Height)), alignCentre);
                            graphics.DrawString("QUOTATION", policeNormale10, pinceauNoir, new Rectangle(615, 40 + Convert.ToInt32(policeNormale10.Height), 200, Convert.ToInt32(policeNormale10.Height)), alignCentre);
                            // The asterisks frame the reference as start and stop marks for the
                            // barcode font. The barcode box starts at the top edge (y=0) and runs
                            // from x=565 to 800, wider than the 200-wide title column, so the
                            // 36-point bars have room.
                            graphics.DrawString("*" + transactionEnCours.Reference.ToString() + "*", policeCodeBarres, pinceauNoir, new Rectangle(565, 0, 235, policeCodeBarres.Height), alignCentre);
                            // The large reference starts two 11-point lines below y=35. For
                            // example, with an 11-point height of 20 it starts at y=75, between
                            // the English label and the date line at y=110.
                            graphics.DrawString(transactionEnCours.Reference.ToString(), policeGras18, pinceauNoir, new Rectangle(615, 35 + Convert.ToInt32(policeNormale11.Height) * 2, 200, Convert.ToInt32(policeGras18.Height)), alignCentre);

                            // Only the date caption follows the interface language. The title
                            // lines above are always printed in both languages.
                            if (Langue.IsAnglais())
                                graphics.DrawString("Quotation date " + transactionEnCours.DateTransaction.ToLongDateString(), policeNormale8, pinceauNoir, new Rectangle(620, 110, 200, Convert.ToInt32(policeNormale8.Height)));
                            else
                                graphics.DrawString("Date de soum. " + transactionEnCours.DateTransaction.ToLongDateString(), policeNormale8, pinceauNoir, new Rectangle(620, 110, 200, Convert.ToInt32(policeNormale8.Height)));

                            break;

                        case TypeDeTransaction.bonDeVente:
                            // These five locals are declared in the bonDeVente section, but C#
                            // gives all sections of a switch one shared scope. That is why the
                            // facture and annule sections reuse them by plain assignment instead
                            // of declaring their own. Each section assigns all of them before
                            // drawing.
                            string titre = string.Empty;
                            string libelle = string.Empty;
                            // The default reference is the transaction's invoice string. It is
                            // replaced by the stored invoice number when idFacture is positive. If
                            // it still ends up blank, it falls back to the numeric Reference.
                            string strRef = transactionEnCours.StrFacture;
                            string strDate = transactionEnCours.DateTransaction.ToLongDateString();
                            string textedate = string.Empty;
                            // idFacture 0 prints the sales document itself; a positive idFacture
                            // prints one stored invoice of it.
                            if (idFacture == 0)
                            {
                                libelle = "Purchase agreement";
                                titre = "Bon de vente";
                                // The caption "Date" reads the same in both languages, so no
                                // language test is made on this path.
                                textedate = "Date";
                            }
                            else if (idFacture > 0)
                            {
                                libelle = "Invoice";
                                titre = "Facture";
                                if (Langue.IsAnglais())
                                    textedate = "Invoice date";
                                else
                                    textedate = "Date de facture";

                                // The invoice's own number and date replace the transaction's, so
                                // a reprinted invoice shows its billing date rather than the date
                                // the sale was entered.
                                Facture facture = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParId(commande, idFacture);
                                strRef = facture.Numero;
                                strDate = facture.Date.ToLongDateString();
                            }

                            // The fallback keeps the barcode and the large reference from being
                            // empty before an invoice number exists. For example, a blank
                            // StrFacture with Reference 1042 prints the barcode text *1042* and
                            // the large number 1042.
                            if (string.IsNullOrWhiteSpace(strRef))
                                strRef = transactionEnCours.Reference.ToString();

                            graphics.DrawString(titre, policeNormale10, pinceauNoir, new Rectangle(615, 40, 200, Convert.ToInt32(policeNormale10.Height)), alignCentre);
                            graphics.DrawString(libelle, policeNormale10, pinceauNoir, new Rectangle(615, 40 + Convert.ToInt32(policeNormale10.Height), 200, Convert.ToInt32(policeNormale10.Height)), alignCentre);
                            graphics.DrawString("*" + strRef+ "*", policeCodeBarres, pinceauNoir, new Rectangle(565, 0, 235, policeCodeBarres.Height), alignCentre);
                            graphics.DrawString(strRef, policeGras18, pinceauNoir, new Rectangle(615, 35 + Convert.ToInt32(policeNormale11.Height) * 2, 200, Convert.ToInt32(policeGras18.Height)), alignCentre);
                            // Caption and date are joined with one space, e.g. "Date de facture"
                            // followed by the long date form of the current culture.
                            graphics.DrawString(string.Format("{0} {1}", textedate, strDate), policeNormale8, pinceauNoir, new Rectangle(620, 110, 200, Convert.ToInt32(policeNormale8.Height)));
                            break;

                        case TypeDeTransaction.facture:
                        case TypeDeTransaction.factureDirecte:
                            titre = string.Empty;
                            libelle = string.Empty;
                            strRef = transactionEnCours.StrFacture;
                            strDate = transactionEnCours.DateTransaction.ToLongDateString();
                            textedate = string.Empty;
                            // With idFacture 0 the page covers the whole invoiced transaction
                            // rather than one invoice. The date shown becomes the latest invoice
                            // date when one exists; otherwise the transaction date is kept.
                            if (idFacture == 0)
                            {
                                libelle = "Overall agreement";
                                titre = "Dossier global";
                                textedate = "Date";
                                // A null result means no invoice date was returned for this
                                // transaction. In that case the plain "Date" caption and the
                                // transaction date stay in place.
                                DateTime? derniereDateFacturation = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDerniereDateFacture(commande, transactionEnCours.IdTransaction);
                                if(derniereDateFacturation.HasValue)
                                {
                                    if (Langue.IsAnglais())
                                        textedate = "Last invoice date";
                                    else
                                        textedate = "Date dernière facture";
                                    strDate = derniereDateFacturation.Value.ToLongDateString();
                                }
                            }
                            else if (idFacture > 0)
                            {
                                Facture facture = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParId(commande, idFacture);
                                // Credit notes are told apart from invoices by sign only. A
                                // negative soustotal in the invoice totals, e.g. -125.00, gives
                                // "Note de crédit" and a credit-date caption. Zero or any positive
                                // amount prints as an invoice.
                                if (Singleton.GetInstance.GetDatabase2.GetFacturation.GetTotauxPourFacture(commande, facture.Numero).soustotal < 0)
                                {
                                    libelle = "Credit note";
                                    titre = "Note de crédit";
                                    if (Langue.IsAnglais())
                                        textedate = "Credit date";
                                    else
                                        textedate = "Date de crédit";
                                }
                                else
                                {
                                    libelle = "Invoice";
                                    titre = "Facture";
                                    if (Langue.IsAnglais())
                                        textedate = "Invoice date";
                                    else
                                        textedate = "Date de facture";
                                }
                                // Number and date come from the invoice record in both the credit
                                // and the invoice branch.
                                strRef = facture.Numero;
                                strDate = facture.Date.ToLongDateString();
                            }
                            if (string.IsNullOrWhiteSpace(strRef))
                                strRef = transactionEnCours.Reference.ToString();

                            graphics.DrawString(titre, policeNormale10, pinceauNoir, new Rectangle(615, 40, 200, Convert.ToInt32(policeNormale10.Height)), alignCentre);
                            graphics.DrawString(libelle, policeNormale10, pinceauNoir, new Rectangle(615, 40 + Convert.ToInt32(policeNormale10.Height), 200, Convert.ToInt32(policeNormale10.Height)), alignCentre);
                            graphics.DrawString("*" + strRef + "*", policeCodeBarres, pinceauNoir, new Rectangle(565, 0, 235, policeCodeBarres.Height), alignCentre);
                            graphics.DrawString(strRef, policeGras18, pinceauNoir, new Rectangle(615, 35 + Convert.ToInt32(policeNormale11.Height) * 2, 200, Convert.ToInt32(policeGras18.Height)), alignCentre);
                            graphics.DrawString(string.Format("{0} {1}", textedate, strDate), policeNormale8, pinceauNoir, new Rectangle(620, 110, 200, Convert.ToInt32(policeNormale8.Height)));
                            break;

                        // Cancelled transactions show fixed bilingual titles with the
                        // transaction's own reference and date. No invoice is looked up here,
                        // whatever idFacture holds.
                        case TypeDeTransaction.annule:
                            titre = "Annulé";
                            libelle = "Canceled";
                            strRef = transactionEnCours.StrFacture;
                            strDate = transactionEnCours.DateTransaction.ToLongDateString();
                            textedate = "Date";
                            if (string.IsNullOrWhiteSpace(strRef))
                                strRef = transactionEnCours.Reference.ToString();

                            graphics.DrawString(titre, policeNormale10, pinceauNoir, new Rectangle(615, 40, 200, Convert.ToInt32(policeNormale10.Height)), alignCentre);
                            graphics.DrawString(libelle, policeNormale10, pinceauNoir, new Rectangle(615, 40 + Convert.ToInt32(policeNormale10.Height), 200, Convert.ToInt32(policeNormale10.Height)), alignCentre);
                            graphics.DrawString("*" + strRef + "*", policeCodeBarres, pinceauNoir, new Rectangle(565, 0, 235, policeCodeBarres.Height), alignCentre);
                            graphics.DrawString(strRef, policeGras18, pinceauNoir, new Rectangle(615, 35 + Convert.ToInt32(policeNormale11.Height) * 2, 200, Convert.ToInt32(policeGras18.Height)), alignCentre);
                            graphics.DrawString(string.Format("{0} {1}", textedate, strDate), policeNormale8, pinceauNoir, new Rectangle(620, 110, 200, Convert.ToInt32(policeNormale8.Height)));
                            break;
                    }
                }
            }
            else if (inscriptionEnCours != null)
            {
                // An account entry uses its own number as reference and its own date. Its type
                // alone chooses between credit note and invoice, and no invoice record is read.
                string titre = string.Empty;
                string libelle = string.Empty;
                string strRef = inscriptionEnCours.Numero.ToString();
                string strDate = inscriptionEnCours.Date.ToLongDateString();
                string textedate = string.Empty;

                // Only the credit type prints as a credit note; every other inscription type
                // prints as an invoice.
                if(inscriptionEnCours.TypeInscription == RENSATIX.Comptabilite.Client.InscriptionClient.Type.credit)
                {
                    libelle = "Credit note";
                    titre = "Note de crédit";
                    if (Langue.IsAnglais())
                        textedate = "Credit date";
                    else
                        textedate = "Date de crédit";
                }
                else
                {
                    libelle = "Invoice";
                    titre = "Facture";
                    if (Langue.IsAnglais())
                        textedate = "Invoice date";
                    else
                        textedate = "Date de facture";
                }

                graphics.DrawString(titre, policeNormale10, pinceauNoir, new Rectangle(615, 40, 200, Convert.ToInt32(policeNormale10.Height)), alignCentre);
                graphics.DrawString(libelle, policeNormale10, pinceauNoir, new Rectangle(615, 40 + Convert.ToInt32(policeNormale10.Height), 200, Convert.ToInt32(policeNormale10.Height)), alignCentre);
                graphics.DrawString("*" + strRef + "*", policeCodeBarres, pinceauNoir, new Rectangle(565, 0, 235, policeCodeBarres.Height), alignCentre);
                graphics.DrawString(strRef, policeGras18, pinceauNoir, new Rectangle(615, 35 + Convert.ToInt32(policeNormale11.Height) * 2, 200, Convert.ToInt32(policeGras18.Height)), alignCentre);
                graphics.DrawString(string.Format("{0} {1}", textedate, strDate), policeNormale8, pinceauNoir, new Rectangle(620, 110, 200, Convert.ToInt32(policeNormale8.Height)));
            }
            else if (multiTransaction != null)
            {
                // Multi-transaction headings follow the sales-document rules for idFacture 0 and
                // positive values, with one extra case: -5 prints an invoice heading dated today
                // and with no reference.
                string titre = string.Empty;
                string libelle = string.Empty;
                string strRef = multiTransaction.Reference.ToString();
                string strDate = multiTransaction.DateTransaction.ToLongDateString();
                string textedate = string.Empty;
                if (idFacture == 0)
                {
                    libelle = "Purchase agreement";
                    titre = "Bon de vente";
                    textedate = "Date";
                }
                else if (idFacture > 0)
                {
                    libelle = "Invoice";
                    titre = "Facture";
                    if (Langue.IsAnglais())
                        textedate = "Invoice date";
                    else
                        textedate = "Date de facture";

                    // The invoice here is found through the multi-transaction id. idFacture is
                    // only tested for being positive, to select this branch.
                    Facture facture = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParMultiTransaction(commande, multiTransaction.IdMultiTransaction);
                    // This is the same sign test as for single transactions: a negative subtotal
                    // relabels the invoice titles just chosen as a credit note.
                    if (Singleton.GetInstance.GetDatabase2.GetFacturation.GetTotauxPourFacture(commande, facture.Numero).soustotal < 0)
                    {
                        libelle = "Credit note";
                        titre = "Note de crédit";
                        if (Langue.IsAnglais())
                            textedate = "Credit date";
                        else
                            textedate = "Date de crédit";
                    }

                    strRef = facture.Numero;
                    strDate = facture.Date.ToLongDateString();
                }
                else if (idFacture == -5)
                {
                    libelle = "Invoice";
                    titre = "Facture";

                    if (Langue.IsAnglais())
                        textedate = "Invoice date";
                    else
                        textedate = "Date de facture";

                    // strRef is emptied here and the fallback below excludes -5. As a result, the
                    // barcode text is just the two asterisks and the large reference line prints
                    // nothing.
                    strRef = string.Empty;
                    strDate = System.DateTime.Now.ToLongDateString();
                }

                if (string.IsNullOrWhiteSpace(strRef) && idFacture != -5)
                    strRef = multiTransaction.Reference.ToString();

                graphics.DrawString(titre, policeNormale10, pinceauNoir, new Rectangle(615, 40, 200, Convert.ToInt32(policeNormale10.Height)), alignCentre);
                graphics.DrawString(libelle, policeNormale10, pinceauNoir, new Rectangle(615, 40 + Convert.ToInt32(policeNormale10.Height), 200, Convert.ToInt32(policeNormale10.Height)), alignCentre);
                graphics.DrawString("*" + strRef + "*", policeCodeBarres, pinceauNoir, new Rectangle(565, 0, 235, policeCodeBarres.Height), alignCentre);
                graphics.DrawString(strRef, policeGras18, pinceauNoir, new Rectangle(615, 35 + Convert.ToInt32(policeNormale11.Height) * 2, 200, Convert.ToInt32(policeGras18.Height)), alignCentre);
                graphics.DrawString(string.Format("{0} {1}", textedate, strDate), policeNormale8, pinceauNoir, new Rectangle(620, 110, 200, Convert.ToInt32(policeNormale8.Height)));
            }

            // Issuer block. The name comes from the transaction's branch, found by number in
            // LstSuccursales, or from the active branch when there is no transaction or no match.
            // The address, province, phone and web site are always read from the active branch.
            Succursale succursale;
            if(transactionEnCours != null)
                succursale = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == transactionEnCours.IdSuccursale);
            else
                succursale = Singleton.GetInstance.SuccursaleActive;

            // This province's NomAn goes into the second address line. It is also the fallback
            // when a division has no province of its own.
            Province province = Singleton.GetInstance.GetDatabase2.GetProvince.GetProvinceParId(commande, Singleton.GetInstance.SuccursaleActive.IdProvince);
            // Company settings supply the e-mail address and, when ImpNomSociete is on, the
            // printed name.
            Parametre.InfoCompagnie infosCompagnie = new Parametre.InfoCompagnie(commande);

            string strNom = succursale != null ? succursale.nom : Singleton.GetInstance.SuccursaleActive.nom;
            string strAdresse1 = Singleton.GetInstance.SuccursaleActive.adresse;
            string strAdresse2 = string.Format("{0}, {1} {2}", Singleton.GetInstance.SuccursaleActive.Ville, province.NomAn, Singleton.GetInstance.SuccursaleActive.CodePostal);
            string telephonePrincipal = Singleton.GetInstance.SuccursaleActive.GetTelephonePrincipal2(commande);
            string strWeb = Singleton.GetInstance.SuccursaleActive.SiteWeb;
            string strEmail = infosCompagnie.Courriel;

            // This override runs before the division block, so a division that prints its own name
            // still wins over the company name.
            if (Singleton.GetInstance.Parametre.ImpNomSociete)
                strNom = infosCompagnie.Nom;

            // A failure while decoding the branch logo is swallowed. imgLogo then stays null and
            // the header prints without a logo instead of aborting the page.
            Image imgLogo = null;
            try
            {
                // The logo is stored compressed. It is decompressed with DeCompressByteArray and
                // then turned into a Bitmap by ImageConverter.
                if (Singleton.GetInstance.SuccursaleActive.LogoCompagnie != null)
                    imgLogo = (Bitmap)new ImageConverter().ConvertFrom(Methodes.DeCompressByteArray(Singleton.GetInstance.SuccursaleActive.LogoCompagnie));
            }
            catch
            {
            }

            // Division details apply only when billing by division is enabled and the transaction
            // carries a division id. Account entries and multi-transactions therefore always print
            // the branch details.
            Division division = null;
            if (Singleton.GetInstance.Parametre.FacturationParDivision && transactionEnCours != null && transactionEnCours.IdDivision.HasValue)
                division = Singleton.GetInstance.GetDatabase2.GetDivision.GetDivisionParID(commande, transactionEnCours.IdDivision.Value);

            // Each division field overrides the issuer value only when it is set. A division with
            // just a name and a logo keeps the branch's address and contact lines.
            if(division != null)
            {
                List<Division.Telephone> lsttelephones2 = Singleton.GetInstance.GetDatabase2.GetDivision.GetLstTelephonesParDivision(commande, division.IdDivision);

                Province provinceDivision = null;
                // A province id of zero or less counts as none. In that case the branch province
                // name is used in the second address line.
                if (division.IdProvince.HasValue && division.IdProvince.Value  > 0)
                    provinceDivision = Singleton.GetInstance.GetDatabase2.GetProvince.GetProvinceParId(commande, division.IdProvince.Value);

                if (division.ImprimerNomSurDocument)
                    strNom = division.Nom;

                if (!string.IsNullOrWhiteSpace(division.Adresse))
                    strAdresse1 = division.Adresse;

                // The city, province and postal code line is rebuilt field by field, mixing
                // division and branch values. For example, a division with a city but no postal
                // code prints its own city with the branch's province and postal code.
                strAdresse2 = string.Format("{0}, {1} {2}",
                     string.IsNullOrWhiteSpace(division.Ville)? Singleton.GetInstance.SuccursaleActive.Ville : division.Ville, 
                     provinceDivision != null? provinceDivision.NomAn : province.NomAn,
                     string.IsNullOrWhiteSpace(division.CodePostal)? Singleton.GetInstance.SuccursaleActive.CodePostal : division.CodePostal);

                if (!string.IsNullOrWhiteSpace(division.SiteWeb))
                    strWeb = division.SiteWeb;

                if (!string.IsNullOrWhiteSpace(division.Courriel))
                    strEmail = division.Courriel;

                // The first phone in the list returned for the division replaces the branch's main
                // phone.
                if (lsttelephones2.Count > 0)
                    telephonePrincipal = lsttelephones2[0].Numero;

                // A division logo replaces the branch logo; an empty byte array counts as no logo.
                if (division.Logo != null && division.Logo.Length != 0)
                    imgLogo = (Bitmap)new ImageConverter().ConvertFrom(Methodes.DeCompressByteArray(division.Logo));
            }


            // The logo is scaled into a fixed 200 by 100 box at the top left and disposed right
            // after drawing, since nothing else uses it.
            if (imgLogo != null)
            {
                graphics.DrawImage(imgLogo, 10, 10, 200, 100);
                imgLogo.Dispose();
            }

            // Six issuer lines at x=220, each one 11-point line below the previous one, starting
            // at y=10. With a font height of 20 they fall at 10, 30, 50, 70, 90 and 110. The name
            // is upper-cased, and the phone line uses a narrower 300-wide box.
            graphics.DrawString(strNom.ToUpper(), policeNormale11, pinceauNoir, new Rectangle(220, 10, 440, Convert.ToInt32(policeNormale11.Height)));
            graphics.DrawString(strAdresse1, policeNormale11, pinceauNoir, new Rectangle(220, 10 + Convert.ToInt32(policeNormale11.Height), 440, Convert.ToInt32(policeNormale11.Height)));
            graphics.DrawString(strAdresse2, policeNormale11, pinceauNoir, new Rectangle(220, 10 + Convert.ToInt32(policeNormale11.Height) * 2, 440, Convert.ToInt32(policeNormale11.Height)));
            graphics.DrawString("Téléphone/Phone : " + telephonePrincipal, policeNormale11, pinceauNoir, new Rectangle(220, 10 + Convert.ToInt32(policeNormale11.Height) * 3, 300, Convert.ToInt32(policeNormale11.Height)));
            graphics.DrawString(strWeb, policeNormale11, pinceauNoir, new Rectangle(220, 10 + Convert.ToInt32(policeNormale11.Height) * 4, 440, Convert.ToInt32(policeNormale11.Height)));
            graphics.DrawString(strEmail, policeNormale11, pinceauNoir, new Rectangle(220, 10 + Convert.ToInt32(policeNormale11.Height) * 5, 440, Convert.ToInt32(policeNormale11.Height)));


            // Two corner brackets at y=150, one at the left edge and one at the right, mark the
            // top of the sold-to and shipped-to area without drawing a full box.
            graphics.DrawLine(penBlack, 20, 150, 60, 150);
            graphics.DrawLine(penBlack, 20, 150, 20, 190);
            graphics.DrawLine(penBlack, 760, 150, 800, 150);
            graphics.DrawLine(penBlack, 800, 150, 800, 190);

            // Works out who is billed. When a separate bill-to client is found, it goes to
            // ImprimerVenduA as the second argument and the document's client as the third.
            // Otherwise the client is passed alone with null.
            RENSATIX.Comptabilite.Client clientFacturer = null;
            // transac is handed to ImprimerVenduA. It is the transaction's own type, facture
            // whenever a specific invoice or an account entry is printed, and bonDeVente for a
            // multi-transaction without invoice.
            TypeDeTransaction transac = TypeDeTransaction.bonDeVente;
            if(transactionEnCours != null)
            {
                transac = transactionEnCours.TypeTransaction;
                // For a specific invoice, the bill-to stored on that invoice takes precedence over
                // the client's IdFacturerA link.
                if (idFacture > 0)
                {
                    clientFacturer = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureAParIdFacture(commande, idFacture);
                    transac = TypeDeTransaction.facture;
                }
                else if(client.IdFacturerA.HasValue && client.IdFacturerA.Value > 0)
                    clientFacturer = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, client.IdFacturerA.Value);
            }
            else if(inscriptionEnCours != null)
            {
                transac = TypeDeTransaction.facture;
                // An account entry takes its bill-to client from its own IdFactureA.
                clientFacturer = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, inscriptionEnCours.IdFactureA);
            }
            else if (multiTransaction != null)
            {
                transac = TypeDeTransaction.bonDeVente;
                if (idFacture > 0)
                {
                    clientFacturer = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureAParIdFacture(commande, idFacture);
                    transac = TypeDeTransaction.facture;
                }
                else if (client.IdFacturerA.HasValue && client.IdFacturerA.Value > 0)
                    clientFacturer = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, client.IdFacturerA.Value);
            }
            ImprimerVenduA(graphics, clientFacturer != null? clientFacturer:client, clientFacturer != null ? client:null, policeNormale8, pinceauNoir, transac);

            // Shipped-to block on the right half. Its rows sit at x=440, one 8-point line apart,
            // below the caption at y=155; with a line height of 15 they fall at 170, 185, 200 and
            // 215.
            graphics.DrawString("EXPEDIÉ À/SHIPPED TO :", policeNormale8, pinceauNoir, new Rectangle(425, 155, 340, Convert.ToInt32(policeNormale8.Height)));
            Facture.Adresse adresse = null;
            // A stored invoice address is read only for a specific invoice. Otherwise the
            // transaction's own ship-to lines or the client's address are printed.
            if (idFacture > 0)
                adresse = Singleton.GetInstance.GetDatabase2.GetFacturation.GetAdresseFacture(commande, idFacture);

            if (adresse != null)
            {
                // Each of the four address lines keeps its fixed row, so a null line leaves a gap
                // instead of moving the next line up.
                if (adresse.Adresse1 != null)
                    graphics.DrawString(adresse.Adresse1, policeNormale8, pinceauNoir, new Rectangle(440, Convert.ToInt32(155f + policeNormale8.GetHeight()), 340, policeNormale8.Height));

                if (adresse.Adresse2 != null)
                    graphics.DrawString(adresse.Adresse2, policeNormale8, pinceauNoir, new Rectangle(440, Convert.ToInt32(155f + policeNormale8.GetHeight() * 2f), 340, policeNormale8.Height));

                if (adresse.Adresse3 != null)
                    graphics.DrawString(adresse.Adresse3, policeNormale8, pinceauNoir, new Rectangle(440, Convert.ToInt32(155f + policeNormale8.GetHeight() * 3f), 340, policeNormale8.Height));

                if (adresse.Adresse4 != null)
                    graphics.DrawString(adresse.Adresse4, policeNormale8, pinceauNoir, new Rectangle(440, Convert.ToInt32(155f + policeNormale8.GetHeight() * 4f), 340, policeNormale8.Height));

                // This case applies when the transaction's first two ship-to lines are blank but
                // the third or fourth is set. Those two lines are joined with a space and printed
                // in small italics on a fifth row under the invoice address. The box is three
                // 6-point lines tall, so longer text can wrap.
                if (transactionEnCours != null && string.IsNullOrWhiteSpace(transactionEnCours.ExpedieA1) && string.IsNullOrWhiteSpace(transactionEnCours.ExpedieA2) && (!string.IsNullOrWhiteSpace(transactionEnCours.ExpedieA3) || !string.IsNullOrWhiteSpace(transactionEnCours.ExpedieA4)))
                {
                    string strAdresseAssemble = string.Empty;
                    if(!string.IsNullOrWhiteSpace(transactionEnCours.ExpedieA3))
                        strAdresseAssemble = transactionEnCours.ExpedieA3;

                    if (!string.IsNullOrWhiteSpace(transactionEnCours.ExpedieA4) && !string.IsNullOrWhiteSpace(strAdresseAssemble))
                        strAdresseAssemble = strAdresseAssemble + " " + transactionEnCours.ExpedieA4;
                    else if(!string.IsNullOrWhiteSpace(transactionEnCours.ExpedieA4))
                        strAdresseAssemble = transactionEnCours.ExpedieA4;

                    graphics.DrawString(strAdresseAssemble, policeItalique6, pinceauNoir, new Rectangle(440, Convert.ToInt32(155f + policeNormale8.GetHeight() * 5f), 340, policeItalique6.Height * 3));
                }
                    
            }
            else
            {
                // Without an invoice address, only a transaction gets ship-to lines. Other sources
                // leave the block empty under its caption.
                if(transactionEnCours != null)
                {
                    // A custom ship-to exists when either of the first two lines is non-null.
                    // Lines three and four are then printed too, each on its fixed row.
                    if (transactionEnCours.ExpedieA1 != null || transactionEnCours.ExpedieA2 != null)
                    {
                        if (transactionEnCours.ExpedieA1 != null)
                            graphics.DrawString(transactionEnCours.ExpedieA1, policeNormale8, pinceauNoir, new Rectangle(440, Convert.ToInt32(155f + policeNormale8.GetHeight()), 340, policeNormale8.Height));

                        if (transactionEnCours.ExpedieA2 != null)
                            graphics.DrawString(transactionEnCours.ExpedieA2, policeNormale8, pinceauNoir, new Rectangle(440, Convert.ToInt32(155f + policeNormale8.GetHeight() * 2f), 340, policeNormale8.Height));

                        if (transactionEnCours.ExpedieA3 != null)
                            graphics.DrawString(transactionEnCours.ExpedieA3, policeNormale8, pinceauNoir, new Rectangle(440, Convert.ToInt32(155f + policeNormale8.GetHeight() * 3f), 340, policeNormale8.Height));

                        if (transactionEnCours.ExpedieA4 != null)
                            graphics.DrawString(transactionEnCours.ExpedieA4, policeNormale8, pinceauNoir, new Rectangle(440, Convert.ToInt32(155f + policeNormale8.GetHeight() * 4f), 340, policeNormale8.Height));
                    }
                    else // Il n'y pas d'adresse personnaliser, on prend alors celui du client par défaut
                    {
                        // Company clients are shown by company name only; others by first name
                        // followed by last name.
                        string act = client.TypeDeClient == RENSATIX.Comptabilite.Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom;
                        List<RENSATIX.Comptabilite.Client.Telephone> lst = Singleton.GetInstance.GetDatabase2.GetClient.GetLstTelephonesParClient(commande, client.IdClient);
                        // There is one slot per client phone, labelled by its type. A phone whose
                        // type matches none of the four cases leaves its slot null. The same aff
                        // flag is passed by reference to every formatTelephone call.
                        string[] adr = new string[lst.Count];
                        bool aff = false;
                        for (int i = 0; i < lst.Count; i++)
                        {
                            switch (lst[i].TypeTelephone)
                            {
                                case Parametre.TypeTelephone.fax:
                                    adr[i] = "Télécopieur/Fax : " + Methodes.formatTelephone(lst[i].Numero, ref aff);
                                    break;
                                case Parametre.TypeTelephone.cellulaire:
                                    adr[i] = "Cellulaire/Mobile : " + Methodes.formatTelephone(lst[i].Numero, ref aff);
                                    break;
                                case Parametre.TypeTelephone.telephone:
                                    adr[i] = "Téléphone/Phone : " + Methodes.formatTelephone(lst[i].Numero, ref aff);
                                    break;
                                case Parametre.TypeTelephone.pagette:
                                    adr[i] = "Pagette/Pager : " + Methodes.formatTelephone(lst[i].Numero, ref aff);
                                    break;
                            }
                        }

                        graphics.DrawString(act, policeNormale8, pinceauNoir, new Rectangle(440, Convert.ToInt32(155f + policeNormale8.GetHeight() * 1f), 340, Convert.ToInt32(policeNormale8.GetHeight() * 1f)));
                        // The address and city rows use rectangles two and three lines tall, so a
                        // long line can wrap downward into the rows below it.
                        graphics.DrawString(client.Adresse, policeNormale8, pinceauNoir, new Rectangle(440, Convert.ToInt32(155f + policeNormale8.GetHeight() * 2f), 340, Convert.ToInt32(policeNormale8.GetHeight() * 2f)));
                        graphics.DrawString(client.Ville + " (" + Singleton.GetInstance.GetDatabase2.GetProvince.GetNomProvinceParId(commande, client.IdProvince) + "), " + client.CodePostal, policeNormale8, pinceauNoir, new Rectangle(440, Convert.ToInt32(155f + policeNormale8.GetHeight() * 3f), 340, Convert.ToInt32(policeNormale8.GetHeight() * 3f)));
                        // At most three phone entries are printed, on rows four to six under the
                        // caption. A fourth or later phone is left out.
                        for (int a = 0; a < adr.Length; a++)
                        {
                            if (a > 2)
                                break;

                            graphics.DrawString(adr[a], policeNormale8, pinceauNoir, new Rectangle(440, Convert.ToInt32(155f + policeNormale8.GetHeight() * (4+a)), 340, policeNormale8.Height));
                        }
                    }

                    
                }
            }

            // A specific invoice's note is printed in bold underlined text under the issuer block,
            // right-aligned so it ends 55 units from the page's right edge. For example, with a
            // page width of 850 the box spans x=220 to 795.
            if (idFacture > 0)
            {
                Facture facture = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParId(commande, idFacture);
                if (facture != null && facture.Note != null)
                    graphics.DrawString(facture.Note, policeGrasSouligne8, pinceauNoir, new Rectangle(220, 100 + Convert.ToInt32(policeNormale11.Height), ev.PageBounds.Width - 55- 220, Convert.ToInt32(policeGrasSouligne8.Height * 2)), alignDroite);
            }

            // The project line needs the ImpTransfererProjet setting and a positive project id on
            // the transaction. It is printed at y=125 as "Projet : " or "Project : " followed by
            // the project number and name.
            if (transactionEnCours != null && Singleton.GetInstance.Parametre.ImpTransfererProjet && transactionEnCours.IdProjetContracteur.HasValue && transactionEnCours.IdProjetContracteur.Value > 0)
            {
                ProjetContracteur projet = Singleton.GetInstance.GetDatabase2.GetProjet.GetProjet(commande, transactionEnCours.IdProjetContracteur.Value);
                if (projet != null)
                    graphics.DrawString(string.Format("{0} : {1}", Langue.IsAnglais()?"Project":"Projet", projet.Num + " " + projet.Nom), policeNormale8, pinceauNoir, new Rectangle(35, 125, ev.PageBounds.Width, Convert.ToInt32(policeNormale11.Height)));
            }

            // Details grid with three columns at x=30, 280 and 520. Bold labels sit at 270 minus
            // one line height plus an even number of lines, and each value sits one line below its
            // label. With a line height of 15, labels fall at 255, 285 and 315 and values at 270,
            // 300 and 330.
            if(transactionEnCours != null)
            {
                // Transactions fill the middle column with salesperson, picker and reference. The
                // left column's second and third rows take customer order and required date; the
                // first left row holds the customer number drawn further down.
                graphics.DrawString("Vendeur/Salesperson", policeGras8, pinceauNoir, new Rectangle(280, Convert.ToInt32(270 - policeGras8.GetHeight()), 240, policeGras8.Height));
                // When no user is returned for the seller id, only the label is printed.
                Usager usagerVendeur = Singleton.GetInstance.GetDatabase2.GetUsager.GetUsagerParId(commande, transactionEnCours.IdUsagerVendeur);
                if (usagerVendeur != null)
                    graphics.DrawString(usagerVendeur.NomComplet(), policeNormale8, pinceauNoir, new Rectangle(280, Convert.ToInt32(270 - policeNormale8.GetHeight() + policeNormale8.GetHeight()), 240, policeNormale8.Height));

                graphics.DrawString("Commande client/Customer order", policeGras8, pinceauNoir, new Rectangle(30, (int)(270 - policeGras8.GetHeight() + policeGras8.GetHeight() * 2), 240, policeGras8.Height));
                graphics.DrawString(transactionEnCours.CommandeClient, policeNormale8, pinceauNoir, new Rectangle(30, (int)(270 - policeNormale8.GetHeight() + policeNormale8.GetHeight() * 3), 240, policeNormale8.Height));

                graphics.DrawString("Expédié par/Picked By", policeGras8, pinceauNoir, new Rectangle(280, (int)(270 - policeGras8.GetHeight() + policeGras8.GetHeight() * 2), 240, policeGras8.Height));
                graphics.DrawString(transactionEnCours.ExpediePar, policeNormale8, pinceauNoir, new Rectangle(280, (int)(270 - policeNormale8.GetHeight() + policeNormale8.GetHeight() * 3), 240, policeNormale8.Height));

                graphics.DrawString("Date requise/Required Date", policeGras8, pinceauNoir, new Rectangle(30, (int)(270 - policeGras8.GetHeight() + policeGras8.GetHeight() * 4), 240, policeGras8.Height));
                // The required date is optional; when it is missing, only its label is printed.
                if(transactionEnCours.DateRequise.HasValue)
                    graphics.DrawString(transactionEnCours.DateRequise.Value.ToLongDateString(), policeNormale8, pinceauNoir, new Rectangle(30, (int)(270 - policeNormale8.GetHeight() + policeNormale8.GetHeight() * 5), 240, policeNormale8.Height));

                graphics.DrawString("Référence/Reference No.", policeGras8, pinceauNoir, new Rectangle(280, (int)(270 - policeGras8.GetHeight() + policeGras8.GetHeight() * 4), 240, policeGras8.Height));
                graphics.DrawString(transactionEnCours.Reference.ToString(), policeNormale8, pinceauNoir, new Rectangle(280, (int)(270 - policeNormale8.GetHeight() + policeNormale8.GetHeight() * 5), 240, policeNormale8.Height));
            }
            else if (multiTransaction != null)
            {
                graphics.DrawString("Commande client/Customer order", policeGras8, pinceauNoir, new Rectangle(280, Convert.ToInt32(270 - policeGras8.GetHeight()), 240, policeGras8.Height));
                graphics.DrawString(multiTransaction.CommandeClient, policeNormale8, pinceauNoir, new Rectangle(280, (int)(270 - policeNormale8.GetHeight() + policeNormale8.GetHeight()), 140, Convert.ToInt32(policeNormale8.Height*2)));

                graphics.DrawString("Commentaire/Comment", policeGras8, pinceauNoir, new Rectangle(30, (int)(270 - policeGras8.GetHeight() + policeGras8.GetHeight() * 2), 240, policeGras8.Height));
                graphics.DrawString(multiTransaction.CommentaireFacturation, policeNormale7, pinceauNoir, new Rectangle(30, (int)(270 - policeNormale8.GetHeight() + policeNormale8.GetHeight() * 3), 480, Convert.ToInt32(policeNormale7.Height*5)));
            }

            // Customer number and tax numbers fill the first row of the left and right columns for
            // every source.
            graphics.DrawString("No du client/Customer Number", policeGras8, pinceauNoir, new Rectangle(30, Convert.ToInt32(270 - policeGras8.GetHeight()), 240, policeGras8.Height));
            graphics.DrawString(client.Numero, policeNormale8, pinceauNoir, new Rectangle(30, Convert.ToInt32(270 - policeNormale8.GetHeight() + policeNormale8.GetHeight()), 240, policeNormale8.Height));
            
            graphics.DrawString("Taxes", policeGras8, pinceauNoir, new Rectangle(520, Convert.ToInt32(270 - policeGras8.GetHeight()), 240, policeGras8.Height));
            // Both tax registration numbers share one value line, separated by a space.
            graphics.DrawString(Singleton.GetInstance.Parametre.NumeroTPS + " " + Singleton.GetInstance.Parametre.NumeroTVQ, policeNormale8, pinceauNoir, new Rectangle(520, Convert.ToInt32(270 - policeNormale8.GetHeight() + policeNormale8.GetHeight()), 240, policeNormale8.Height));
            

            // The licence row is printed only when the distributor module is off. Otherwise its
            // slot stays empty and the terms row keeps its place.
            if (!Singleton.GetInstance.GetModuleDistributeurActif)
            {
                graphics.DrawString("Licence R.B.Q.", policeGras8, pinceauNoir, new Rectangle(520, (int)(270 - policeGras8.GetHeight() + policeGras8.GetHeight() * 2), 240, policeGras8.Height));
                graphics.DrawString(Singleton.GetInstance.Parametre.LicenceRBQ, policeNormale8, pinceauNoir, new Rectangle(520, (int)(270 - policeNormale8.GetHeight() + policeNormale8.GetHeight() * 3), 240, policeNormale8.Height));
            }

            graphics.DrawString("Conditions/Terms", policeGras8, pinceauNoir, new Rectangle(520, (int)(270 - policeGras8.GetHeight() + policeGras8.GetHeight() * 4), 240, policeGras8.Height));

            // Payment terms are resolved in order: the document's own term, then the client's
            // term, then the default term of a receivable account. The description is drawn in
            // 7-point text in a box two lines tall, so it can wrap once.
            TermePaiement termePaiement = null;
            if(transactionEnCours != null)
            {
                if(transactionEnCours.IdTermePaiement.HasValue)
                    termePaiement = Singleton.GetInstance.GetDatabase2.GetTermePaiement.GetTermePaiementParId(commande, transactionEnCours.IdTermePaiement.Value);
                else if (client.IdTermePaiement.HasValue)
                    termePaiement = Singleton.GetInstance.GetDatabase2.GetTermePaiement.GetTermePaiementParId(commande, client.IdTermePaiement.Value);

                if(termePaiement != null)
                    graphics.DrawString(termePaiement.Description, policeNormale7, pinceauNoir, new Rectangle(520, (int)(270 - policeNormale8.GetHeight() + policeNormale8.GetHeight() * 5), 260, Convert.ToInt32(policeNormale7.Height * 2)));
                else
                {
                    // The receivable account is the one linked to the transaction itself.
                    Recevable recevable = Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(commande, transactionEnCours.IdRecevable);
                    termePaiement = Singleton.GetInstance.GetDatabase2.GetTermePaiement.GetTermePaiementParId(commande, recevable.IdTermePaiementDefaut);
                    if (termePaiement != null)
                        graphics.DrawString(termePaiement.Description, policeNormale7, pinceauNoir, new Rectangle(520, (int)(270 - policeNormale8.GetHeight() + policeNormale8.GetHeight() * 5), 260, Convert.ToInt32(policeNormale7.Height * 2)));
                }

            }
            else if(inscriptionEnCours != null)
            {
                if (inscriptionEnCours.IdTermePaiement.HasValue)
                    termePaiement = Singleton.GetInstance.GetDatabase2.GetTermePaiement.GetTermePaiementParId(commande, inscriptionEnCours.IdTermePaiement.Value);
                else if (client.IdTermePaiement.HasValue)
                    termePaiement = Singleton.GetInstance.GetDatabase2.GetTermePaiement.GetTermePaiementParId(commande, client.IdTermePaiement.Value);

                if (termePaiement != null)
                    graphics.DrawString(termePaiement.Description, policeNormale7, pinceauNoir, new Rectangle(520, (int)(270 - policeNormale8.GetHeight() + policeNormale8.GetHeight() * 5), 260, Convert.ToInt32(policeNormale7.Height * 2)));
                else
                {
                    // For an account entry, the receivable comes from the entry's own IdRecevable.
                    Recevable recevable = Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(commande, inscriptionEnCours.IdRecevable);
                    termePaiement = Singleton.GetInstance.GetDatabase2.GetTermePaiement.GetTermePaiementParId(commande, recevable.IdTermePaiementDefaut);
                    if (termePaiement != null)
                        graphics.DrawString(termePaiement.Description, policeNormale7, pinceauNoir, new Rectangle(520, (int)(270 - policeNormale8.GetHeight() + policeNormale8.GetHeight() * 5), 260, Convert.ToInt32(policeNormale7.Height * 2)));
                }
            }
            else if (multiTransaction != null)
            {
                // A multi-transaction's term id is not nullable, so zero or less stands for no
                // term set.
                if (multiTransaction.IdTermePaiement > 0)
                    termePaiement = Singleton.GetInstance.GetDatabase2.GetTermePaiement.GetTermePaiementParId(commande, multiTransaction.IdTermePaiement);
                else if (client.IdTermePaiement.HasValue)
                    termePaiement = Singleton.GetInstance.GetDatabase2.GetTermePaiement.GetTermePaiementParId(commande, client.IdTermePaiement.Value);

                if (termePaiement != null)
                    graphics.DrawString(termePaiement.Description, policeNormale7, pinceauNoir, new Rectangle(520, (int)(270 - policeNormale8.GetHeight() + policeNormale8.GetHeight() * 5), 260, Convert.ToInt32(policeNormale7.Height * 2)));
                else
                {
                    // Unlike the other two sources, the receivable here comes from the client's
                    // IdRecevable.
                    Recevable recevable = Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(commande, client.IdRecevable);
                    termePaiement = Singleton.GetInstance.GetDatabase2.GetTermePaiement.GetTermePaiementParId(commande, recevable.IdTermePaiementDefaut);
                    if (termePaiement != null)
                        graphics.DrawString(termePaiement.Description, policeNormale7, pinceauNoir, new Rectangle(520, (int)(270 - policeNormale8.GetHeight() + policeNormale8.GetHeight() * 5), 260, Convert.ToInt32(policeNormale7.Height * 2)));
                }
            }



            // Column heading band: a white to light-gray vertical gradient, 778 wide and 40 tall,
            // filled 3 units below the rectangle the brush was built on. With 11-, 10- and 8-point
            // heights of 20, 18 and 15, the band spans y=352 to 392.
            System.Drawing.Drawing2D.LinearGradientBrush brushHeader = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(21, (int)(281 - policeNormale11.GetHeight() * 2 + policeNormale10.GetHeight() * 6), 778, 40), Color.White, Color.LightGray, 90F);
            graphics.FillRectangle(brushHeader, new Rectangle(21, (int)(281 - policeNormale11.GetHeight() * 2 + policeNormale10.GetHeight() * 6 + 3), 778, 40));

            // A full-width rule from x=21 to 799; with the same example heights, 267 - 15 + 105 +
            // 3 places it at y=360.
            graphics.DrawLine(penBlack, 21, (int)(267 - policeNormale8.GetHeight() + policeGras8.GetHeight() * 7 + 3), 799, (int)(267 - policeNormale8.GetHeight() + policeGras8.GetHeight() * 7 + 3));

            // Each heading takes two rows: French at 272 minus one line plus seven lines, and
            // English one line below. With a line height of 15 these land at about 362 and 377.
            graphics.DrawString("CODE", policeNormale8, pinceauNoir, new Rectangle(20, (int)(272 - policeNormale8.GetHeight() + policeNormale8.GetHeight() * 7), 110, policeNormale8.Height));
            graphics.DrawString("CODE", policeNormale8, pinceauNoir, new Rectangle(20, (int)(272 - policeNormale8.GetHeight() + policeNormale8.Height + policeNormale8.GetHeight() * 7), 110, policeNormale8.Height));

            graphics.DrawString("DESCRIPTION", policeNormale8, pinceauNoir, new Rectangle(115, (int)(272 - policeNormale8.GetHeight() + policeNormale8.GetHeight() * 7), 250, policeNormale8.Height));
            graphics.DrawString("DESCRIPTION", policeNormale8, pinceauNoir, new Rectangle(115, (int)(272 - policeNormale8.GetHeight() + policeNormale8.Height + policeNormale8.GetHeight() * 7), 250, policeNormale8.Height));
            // Quantity headings are right-aligned by hand: the measured text width is subtracted
            // from the column's right edge, 480 for ordered and 545 for shipped or billed. For
            // example, a word 52 wide starts at x=428.
            if (afficherQte)
            {
                SizeF tailleTexte = graphics.MeasureString("COMMANDÉ", policeNormale8);
                graphics.DrawString("COMMANDÉ", policeNormale8, pinceauNoir, new Rectangle(480 - (int)tailleTexte.Width, (int)(272 - policeNormale8.GetHeight() + policeNormale8.GetHeight() * 7), 75, policeNormale8.Height));

                tailleTexte = graphics.MeasureString("ORDERED", policeNormale8);
                graphics.DrawString("ORDERED", policeNormale8, pinceauNoir, new Rectangle(480 - (int)tailleTexte.Width, (int)(272 - policeNormale8.GetHeight() + policeNormale8.Height + policeNormale8.GetHeight() * 7), 70, policeNormale8.Height));

                // multiTransaction n'a pas de SHIPPED c'est plutôt de la facturation simple
                if (multiTransaction == null)
                {
                    tailleTexte = graphics.MeasureString("EXPÉDIÉ", policeNormale8);
                    graphics.DrawString("EXPÉDIÉ", policeNormale8, pinceauNoir, new Rectangle(545 - (int)tailleTexte.Width, (int)(272 - policeNormale8.GetHeight() + policeNormale8.GetHeight() * 7), 63, policeNormale8.Height));
                    tailleTexte = graphics.MeasureString("SHIPPED", policeNormale8);
                    graphics.DrawString("SHIPPED", policeNormale8, pinceauNoir, new Rectangle(545 - (int)tailleTexte.Width, (int)(272 - policeNormale8.GetHeight() + policeNormale8.Height + policeNormale8.GetHeight() * 7), 70, policeNormale8.Height));
                }
                else
                {
                    // Multi-transactions label the second quantity column as billed instead of
                    // shipped.
                    tailleTexte = graphics.MeasureString("FACTURÉ", policeNormale8);
                    graphics.DrawString("FACTURÉ", policeNormale8, pinceauNoir, new Rectangle(545 - (int)tailleTexte.Width, (int)(272 - policeNormale8.GetHeight() + policeNormale8.GetHeight() * 7), 63, policeNormale8.Height));
                    tailleTexte = graphics.MeasureString("BILLED", policeNormale8);
                    graphics.DrawString("BILLED", policeNormale8, pinceauNoir, new Rectangle(545 - (int)tailleTexte.Width, (int)(272 - policeNormale8.GetHeight() + policeNormale8.Height + policeNormale8.GetHeight() * 7), 70, policeNormale8.Height));
                }
            }

            // Price headings use right-aligned boxes: unit price ends at x=610 and selling price
            // at 730, with the discount heading left-aligned at 615 between them.
            if (afficherPrix)
            {
                graphics.DrawString("PRIX UNIT.", policeNormale8, pinceauNoir, new Rectangle(530, (int)(272 - policeNormale8.GetHeight() + policeNormale8.GetHeight() * 7), 80, policeNormale8.Height), alignDroite);
                graphics.DrawString("UNIT PRICE", policeNormale8, pinceauNoir, new Rectangle(530, (int)(272 - policeNormale8.GetHeight() + policeNormale8.Height + policeNormale8.GetHeight() * 7), 80, policeNormale8.Height), alignDroite);

                graphics.DrawString("ESC", policeNormale8, pinceauNoir, new Rectangle(615, (int)(272 - policeNormale8.GetHeight() + policeNormale8.GetHeight() * 7), 40, policeNormale8.Height));
                graphics.DrawString("DISC", policeNormale8, pinceauNoir, new Rectangle(615, (int)(272 - policeNormale8.GetHeight() + policeNormale8.Height + policeNormale8.GetHeight() * 7), 40, policeNormale8.Height));

                graphics.DrawString("PRIX DE VENTE", policeNormale8, pinceauNoir, new Rectangle(645, (int)(272 - policeNormale8.GetHeight() + policeNormale8.GetHeight() * 7), 85, policeNormale8.Height), alignDroite);
                graphics.DrawString("SELLING PRICE", policeNormale8, pinceauNoir, new Rectangle(645, (int)(272 - policeNormale8.GetHeight() + policeNormale8.Height + policeNormale8.GetHeight() * 7), 85, policeNormale8.Height), alignDroite);


            }

            // The total column, ending at x=798, is left out on a customer-file print, in line
            // with its notice that the page is not an invoice.
            if (!afficherDossierClient)
            {
                graphics.DrawString("TOTAL", policeNormale8, pinceauNoir, new Rectangle(730, (int)(272 - policeNormale8.GetHeight() + policeNormale8.GetHeight() * 7), 68, policeNormale8.Height), alignDroite);
                graphics.DrawString("TOTAL", policeNormale8, pinceauNoir, new Rectangle(730, (int)(272 - policeNormale8.GetHeight() + policeNormale8.Height + policeNormale8.GetHeight() * 7), 68, policeNormale8.Height), alignDroite);
            }
        }
    }
}
