/*
 * Draws the header of one PDF page for a sales document: the title with its number and date, the
 * issuing company block and logo, the sold-to and shipped-to addresses, a grid of reference fields
 * and the column headings of the item table. The method reads its document from the enclosing PDF
 * object's state. It checks transactionEnCours first, then inscriptionEnCours, then
 * multiTransaction. It uses idFacture to decide whether an invoice record supplies the title,
 * number, date, billed-to client and shipping address. Every lookup goes through the singleton's
 * database layer with the MySqlCommand passed in, and every block is placed at fixed page
 * coordinates stepped by the 9-point font's height.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

using RENSATIX.Entites;
using RENSATIX.Comptabilite;
using static RENSATIX.Entites.Parametre;
using static RENSATIX.Entites.Transaction;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf;
using MySqlConnector;
using Facture = RENSATIX.Entites.Transaction.Facture;
using Province = RENSATIX.Comptabilite.Province;

namespace RENSATIX.Impression
{
    public partial class ImpTransaction : System.Drawing.Printing.PrintDocument
    {
        public partial class PDF
        {
            /// <summary>
            /// Paints all header blocks onto page.Graphics and returns nothing. client is the
            /// customer whose number, payment terms and default address are printed. A positive
            /// IdFacturerA on client sends the sold-to block to another client. The command is
            /// reused for every database lookup in the method, so it must stay usable until the
            /// method ends.
            /// </summary>
            private void Entete(PdfPage page, MySqlCommand commande, RENSATIX.Comptabilite.Client client)
            { 
                PdfGraphics pdfGraphics = page.Graphics;

                // arial9.Height is the row step for most vertical positions below, written h in
                // these comments. Changing this size moves the title, company, address and grid
                // rows together.
                PdfStandardFont arial9 = new PdfStandardFont(PdfFontFamily.Helvetica, 9f);
                PdfStandardFont arial6it = new PdfStandardFont(PdfFontFamily.Helvetica, 6f, PdfFontStyle.Italic);
                PdfStandardFont arial6 = new PdfStandardFont(PdfFontFamily.Helvetica, 6f);
                PdfStandardFont arial8 = new PdfStandardFont(PdfFontFamily.Helvetica, 8f);
                PdfStandardFont arial8Bold = new PdfStandardFont(PdfFontFamily.Helvetica, 8f, PdfFontStyle.Bold);
                PdfStandardFont arial10Bold = new PdfStandardFont(PdfFontFamily.Helvetica, 10f, PdfFontStyle.Bold);
                PdfStandardFont arial8Under = new PdfStandardFont(PdfFontFamily.Helvetica, 8f, PdfFontStyle.Bold | PdfFontStyle.Underline);
                PdfSolidBrush sbNoir = new PdfSolidBrush(Color.Black);
                // This one half-width pen draws every rule and corner mark on the header.
                PdfPen pen = new PdfPen(sbNoir);
                pen.Width = (float)0.5;
                // format is the right-aligned layout used for the invoice note and the numeric
                // column headings. formatCenter is used for the title block.
                PdfStringFormat format = new PdfStringFormat();
                format.Alignment = PdfTextAlignment.Right;

                PdfStringFormat formatCenter = new PdfStringFormat();
                formatCenter.Alignment = PdfTextAlignment.Center;

                // Only the first non-null source among the three is used for the title. If all
                // three are null, no title is drawn, but the company block, customer number, taxes
                // and column headings are still drawn.
                if (transactionEnCours != null)
                {
                    // In customer-file mode the title block shows a bilingual notice that the page
                    // is not an invoice. This notice replaces the document type, number and date.
                    if (afficherDossierClient)
                    {
                        // The heading box is two rows tall so the text can wrap, spanning y = 10+h
                        // to 10+3h. The notice lines below start at 10+4h and 10+4h plus one
                        // 6-point row.
                        pdfGraphics.DrawString("DOSSIER DU CLIENT CUSTOMER FILE", arial9, sbNoir, new RectangleF(500, (10 + arial9.Height), 100, (arial9.Height * 2)), formatCenter);
                        pdfGraphics.DrawString("Ceci n'est pas une facture", arial6it, sbNoir, new RectangleF(500, (10 + (arial9.Height * 2) * 2), 100, arial6it.Height), formatCenter);
                        pdfGraphics.DrawString("This is note an invoice", arial6it, sbNoir, new RectangleF(500, (10 + (arial9.Height * 2) * 2 + arial6it.Height), 100, arial6it.Height), formatCenter);
                    }
                    else
                    {
                        // These are the defaults each case starts from: the number from StrFacture
                        // and the date from the transaction. Each case then overrides them.
                        string typeDocument = string.Empty;
                        string typeDocumentEng = string.Empty;
                        string numero = transactionEnCours.StrFacture;
                        string date = transactionEnCours.DateTransaction.ToLongDateString();
                        string dateFac = string.Empty;
                        // A transaction type not listed in this switch leaves the title area
                        // blank.
                        switch (transactionEnCours.TypeTransaction)
                        {
                            // A submission prints the transaction reference as its number and
                            // never consults idFacture. The three title rows sit at y = h, 2h and
                            // 3h in a 125-wide centred box at x=470.
                            case TypeDeTransaction.soumission:
                                pdfGraphics.DrawString("SOUMISSION", arial9, sbNoir, new RectangleF(470, arial9.Height, 125, arial9.Height), formatCenter);
                                pdfGraphics.DrawString("QUOTATION", arial9, sbNoir, new RectangleF(470, arial9.Height * 2, 125, arial9.Height), formatCenter);
                                pdfGraphics.DrawString(transactionEnCours.Reference.ToString(), arial10Bold, sbNoir, new RectangleF(470, arial9.Height * 3, 125, arial10Bold.Height), formatCenter);
                                // Only the date label depends on the interface language. The date
                                // is always the transaction's long date string.
                                if (Langue.IsAnglais())
                                    pdfGraphics.DrawString("Quotation date " + transactionEnCours.DateTransaction.ToLongDateString(), arial8, sbNoir, new RectangleF(430, 62, 200, arial8.Height), formatCenter);
                                else
                                    pdfGraphics.DrawString("Date de soum. " + transactionEnCours.DateTransaction.ToLongDateString(), arial8, sbNoir, new RectangleF(430, 62, 200, arial8.Height), formatCenter);
                                break;
                            case TypeDeTransaction.bonDeVente:
                                // This case sets the same defaults again before branching on
                                // idFacture.
                                typeDocument = string.Empty;
                                typeDocumentEng = string.Empty;
                                numero = transactionEnCours.StrFacture;
                                date = transactionEnCours.DateTransaction.ToLongDateString();
                                dateFac = string.Empty;
                                // With idFacture 0 the page is a purchase agreement dated by the
                                // transaction. A positive idFacture loads that invoice, and its
                                // number and date replace the transaction's. A negative value
                                // matches neither branch, so both title lines and the date label
                                // stay empty.
                                if (idFacture == 0)
                                {
                                    typeDocument = "Bon de vente".ToUpper();
                                    typeDocumentEng = "Purchase agreement".ToUpper();
                                    dateFac = "Date";
                                }
                                else if (idFacture > 0)
                                {
                                    typeDocument = "Facture".ToUpper();
                                    typeDocumentEng = "Invoice".ToUpper();
                                    if (Langue.IsAnglais()) dateFac = "Invoice date";
                                    else dateFac = "Date de facture";

                                    // The invoice is fetched with the same command used for every
                                    // other lookup.
                                    Facture fac = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParId(commande, idFacture);
                                    numero = fac.Numero;
                                    date = fac.Date.ToLongDateString();
                                }

                                // A blank number falls back to the reference. For example, a
                                // purchase agreement whose StrFacture is null is titled with its
                                // reference number, such as 1042.
                                if (string.IsNullOrWhiteSpace(numero)) numero = transactionEnCours.Reference.ToString();

                                // The layout matches the submission case: French title at y=h,
                                // English at 2h, and the number in 10-point bold at 3h.
                                pdfGraphics.DrawString(typeDocument, arial9, sbNoir, new RectangleF(470, arial9.Height, 125, arial9.Height), formatCenter);
                                pdfGraphics.DrawString(typeDocumentEng, arial9, sbNoir, new RectangleF(470, arial9.Height * 2, 125, arial9.Height), formatCenter);
                                pdfGraphics.DrawString(numero, arial10Bold, sbNoir, new RectangleF(470, arial9.Height * 3, 125, arial10Bold.Height), formatCenter);
                                // The date line sits at y=62 in a 200-wide centred box at x=430
                                // and reads, for example, "Invoice date" followed by the long
                                // date.
                                pdfGraphics.DrawString(string.Format("{0} {1}", dateFac, date), arial8, sbNoir, new RectangleF(430, 62, 200, arial8.Height), formatCenter);
                                break;
                            // Both invoice transaction types share this handling.
                            case TypeDeTransaction.facture:
                            case TypeDeTransaction.factureDirecte:
                                typeDocument = string.Empty;
                                typeDocumentEng = string.Empty;
                                numero = transactionEnCours.StrFacture;
                                date = transactionEnCours.DateTransaction.ToLongDateString();
                                dateFac = string.Empty;

                                // With idFacture 0 the document is an overall agreement. If
                                // GetDerniereDateFacture returns a date for this transaction, the
                                // shown date becomes that last invoice date and the label changes
                                // to match. A null result keeps the plain "Date" label and the
                                // transaction date.
                                if (idFacture == 0)
                                {
                                    typeDocument = "Dossier global".ToUpper();
                                    typeDocumentEng = "Overall agreement".ToUpper();
                                    dateFac = "Date";

                                    DateTime? lDt = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDerniereDateFacture(commande, transactionEnCours.IdTransaction);
                                    if (lDt != null)
                                    {
                                        if (Langue.IsAnglais()) dateFac = "Last invoice date";
                                        else dateFac = "Date dernière facture";

                                        date = lDt.Value.ToLongDateString();
                                    }
                                }
                                else if (idFacture > 0)
                                {
                                    // A positive idFacture loads the invoice, then the totals for
                                    // the invoice's number. A negative subtotal titles the page as
                                    // a credit note: a subtotal of -25.00 gives CREDIT NOTE, while
                                    // 0 or any positive amount gives INVOICE.
                                    Facture fac = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParId(commande, idFacture);
                                    RENSATIX.Entites.GetDatabase.StructTotaux tot = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetTotauxPourFacture(commande, fac.Numero);
                                    if (tot.soustotal < 0)
                                    {
                                        typeDocument = "Note de crédit".ToUpper();
                                        typeDocumentEng = "Credit note".ToUpper();
                                        if (Langue.IsAnglais()) dateFac = "Credit date";
                                        else dateFac = "Date de crédit";
                                    }
                                    else
                                    {
                                        typeDocument = "Facture".ToUpper();
                                        typeDocumentEng = "Invoice".ToUpper();
                                        if (Langue.IsAnglais()) dateFac = "Invoice date";
                                        else dateFac = "Date de facture";
                                    }

                                    // In both outcomes the invoice's own number and date replace
                                    // the transaction defaults.
                                    numero = fac.Numero;
                                    date = fac.Date.ToLongDateString();
                                }

                                if (string.IsNullOrWhiteSpace(numero)) numero = transactionEnCours.Reference.ToString();

                                pdfGraphics.DrawString(typeDocument, arial9, sbNoir, new RectangleF(470, arial9.Height, 125, arial9.Height), formatCenter);
                                pdfGraphics.DrawString(typeDocumentEng, arial9, sbNoir, new RectangleF(470, arial9.Height * 2, 125, arial9.Height), formatCenter);
                                pdfGraphics.DrawString(numero, arial10Bold, sbNoir, new RectangleF(470, arial9.Height * 3, 125, arial10Bold.Height), formatCenter);
                                pdfGraphics.DrawString(string.Format("{0} {1}", dateFac, date), arial8, sbNoir, new RectangleF(430, 62, 200, arial8.Height), formatCenter);
                                break;
                            // A cancelled transaction is titled the same way whatever idFacture
                            // holds, using its own number and date.
                            case TypeDeTransaction.annule:
                                typeDocument = "Annulé".ToUpper();
                                typeDocumentEng = "Canceled".ToUpper();
                                numero = transactionEnCours.StrFacture;
                                // A null StrFacture becomes empty here. The blank check below then
                                // swaps in the reference.
                                if (numero == null) numero = string.Empty;
                                date = transactionEnCours.DateTransaction.ToLongDateString();
                                dateFac = "Date";
                                if (string.IsNullOrWhiteSpace(numero)) numero = transactionEnCours.Reference.ToString();
                                
                                pdfGraphics.DrawString(typeDocument, arial9, sbNoir, new RectangleF(470, arial9.Height, 125, arial9.Height), formatCenter);
                                pdfGraphics.DrawString(typeDocumentEng, arial9, sbNoir, new RectangleF(470, arial9.Height * 2, 125, arial9.Height), formatCenter);
                                pdfGraphics.DrawString(numero, arial10Bold, sbNoir, new RectangleF(470, arial9.Height * 3, 125, arial10Bold.Height), formatCenter);
                                pdfGraphics.DrawString(string.Format("{0} {1}", dateFac, date), arial8, sbNoir, new RectangleF(430, 62, 200, arial8.Height), formatCenter);
                                break;
                        }
                    }
                }
                else if (inscriptionEnCours != null)
                {
                    // An inscription uses its own number and date and a different layout. A single
                    // combined bilingual title line appears in a 200-wide box at x=440, 10 units
                    // lower than the transaction title, with the number in 8-point bold below it.
                    string typeDocument = string.Empty;
                    string numero = inscriptionEnCours.Numero.ToString();
                    string date = inscriptionEnCours.Date.ToLongDateString();
                    string dateFac = string.Empty;
                    // The credit type gets the mixed-case credit-note title as written. Every
                    // other inscription type is titled FACTURE/INVOICE in upper case.
                    if (inscriptionEnCours.TypeInscription == RENSATIX.Comptabilite.Client.InscriptionClient.Type.credit)
                    {
                        typeDocument = "Note de crédit/Credit note";
                        if (Langue.IsAnglais()) dateFac = "Credit date";
                        else dateFac = "Date de crédit";
                    }
                    else
                    {
                        typeDocument = "Facture/Invoice".ToUpper();
                        if (Langue.IsAnglais()) dateFac = "Invoice date";
                        else dateFac = "Date de facture";
                    }

                    // The date line shares the y=62 position used by the transaction cases.
                    pdfGraphics.DrawString(typeDocument, arial9, sbNoir, new RectangleF(440, arial9.Height + 10, 200, arial9.Height), formatCenter);
                    pdfGraphics.DrawString(numero, arial8Bold, sbNoir, new RectangleF(440, arial9.Height * 2 + 10, 200, arial8Bold.Height), formatCenter);
                    pdfGraphics.DrawString(string.Format("{0} {1}", dateFac, date), arial8, sbNoir, new RectangleF(430, 62, 200, arial8.Height), formatCenter);
                }
                else if(multiTransaction != null)
                {
                    // A multi-transaction starts from its reference and date. Its titles are drawn
                    // in mixed case, unlike the single-transaction cases.
                    string typeDocument = string.Empty;
                    string typeDocumentEng = string.Empty;
                    string numero = multiTransaction.Reference.ToString();
                    string date = multiTransaction.DateTransaction.ToLongDateString();
                    string dateFac = string.Empty;

                    // idFacture selects the title. 0 gives a purchase agreement. A positive value
                    // gives an invoice, which becomes a credit note when its subtotal is negative.
                    // -5 gives an invoice with no number, dated today.
                    if (idFacture == 0)
                    {
                        typeDocumentEng = "Purchase agreement";
                        typeDocument = "Bon de vente";
                        dateFac = "Date";
                    }
                    else if (idFacture > 0)
                    {
                        typeDocumentEng = "Invoice";
                        typeDocument = "Facture";
                        if (Langue.IsAnglais()) dateFac = "Invoice date";
                        else dateFac = "Date de facture";

                        // The invoice is found through the multi-transaction's id, not through
                        // idFacture, and its totals are then read by the invoice's number.
                        Facture fac = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParMultiTransaction(commande, multiTransaction.IdMultiTransaction);
                        RENSATIX.Entites.GetDatabase.StructTotaux tot = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetTotauxPourFacture(commande, fac.Numero);
                        if (tot.soustotal < 0)
                        {
                            typeDocumentEng = "Credit note";
                            typeDocument = "Note de crédit";
                            if (Langue.IsAnglais()) dateFac = "Credit date";
                            else dateFac = "Date de crédit";
                        }
                        
                        numero = fac.Numero;
                        date = fac.Date.ToLongDateString();
                    }
                    else if(idFacture == -5)
                    {
                        typeDocumentEng = "Invoice";
                        typeDocument = "Facture";
                        if (Langue.IsAnglais()) dateFac = "Invoice date";
                        else dateFac = "Date de facture";
                        numero = string.Empty;
                        date = DateTime.Now.ToLongDateString();
                    }

                    // For every other idFacture value, a blank number is replaced by the
                    // multi-transaction reference.
                    if (string.IsNullOrWhiteSpace(numero) && idFacture != -5) numero = multiTransaction.Reference.ToString();

                    pdfGraphics.DrawString(typeDocument, arial9, sbNoir, new RectangleF(470, arial9.Height, 125, arial9.Height), formatCenter);
                    pdfGraphics.DrawString(typeDocumentEng, arial9, sbNoir, new RectangleF(470, arial9.Height * 2, 125, arial9.Height), formatCenter);
                    pdfGraphics.DrawString(numero, arial10Bold, sbNoir, new RectangleF(470, arial9.Height * 3, 125, arial10Bold.Height), formatCenter);
                    pdfGraphics.DrawString(string.Format("{0} {1}", dateFac, date), arial8, sbNoir, new RectangleF(430, 62, 200, arial8.Height), formatCenter);
                }
                
                // These six strings feed the company block at the top left. They start from the
                // branch and company data and may then be overridden by a division.
                String nom = String.Empty;
                String adresse = String.Empty;
                String ville = String.Empty;
                String telephone = String.Empty;
                String siteWeb = String.Empty;
                String courriel = String.Empty;
                Succursale succ = null;
                // Only the name comes from the transaction's branch. The address, city, phone and
                // web site below always come from SuccursaleActive. If no branch in LstSuccursales
                // has a matching numero, the active branch's name is used.
                if (transactionEnCours != null) succ = Entites.Singleton.GetInstance.LstSuccursales.Find(s => s.numero == transactionEnCours.IdSuccursale);
                else succ = Entites.Singleton.GetInstance.SuccursaleActive;
                if (succ == null) succ = Entites.Singleton.GetInstance.SuccursaleActive;
                // InfoCompagnie is loaded with the same command. It supplies the email and, when
                // ImpNomSociete is set, the printed name.
                InfoCompagnie ic = new InfoCompagnie(commande);
                // The province comes from the active branch. Its NomAn field forms the city line
                // as "city, province postal-code", so Ville V, province P and postal code C print
                // as "V, P C".
                Province prov = Entites.Singleton.GetInstance.GetDatabase2.GetProvince.GetProvinceParId(commande, Entites.Singleton.GetInstance.SuccursaleActive.IdProvince);
                nom = succ.nom;
                adresse = Entites.Singleton.GetInstance.SuccursaleActive.adresse;
                ville = string.Format("{0}, {1} {2}", Entites.Singleton.GetInstance.SuccursaleActive.Ville, prov.NomAn, Entites.Singleton.GetInstance.SuccursaleActive.CodePostal);
                telephone = Entites.Singleton.GetInstance.SuccursaleActive.GetTelephonePrincipal2(commande);
                siteWeb = Entites.Singleton.GetInstance.SuccursaleActive.SiteWeb;
                courriel = ic.Courriel;
                // This replaces the branch name with the company name. A division can still
                // replace it again below.
                if (Entites.Singleton.GetInstance.Parametre.ImpNomSociete) nom = ic.Nom;

                // The active branch's logo is stored compressed. It is decompressed, converted to
                // a Bitmap through ImageConverter, then wrapped as a PdfImage. If any step throws,
                // image stays null and the block is drawn without a logo.
                PdfImage image = null;
                try
                {
                    if (Entites.Singleton.GetInstance.SuccursaleActive.LogoCompagnie != null)
                    {
                        image = PdfImage.FromImage((Bitmap)new ImageConverter().ConvertFrom(Methodes.DeCompressByteArray(Entites.Singleton.GetInstance.SuccursaleActive.LogoCompagnie)));
                    }
                }
                catch { }
                
                // A division is looked up only when FacturationParDivision is on and a single
                // transaction carries a division id. Inscriptions and multi-transactions always
                // keep the branch data.
                Division div = null;
                if (Entites.Singleton.GetInstance.Parametre.FacturationParDivision && transactionEnCours != null && transactionEnCours.IdDivision.HasValue)
                {
                    div = Entites.Singleton.GetInstance.GetDatabase2.GetDivision.GetDivisionParID(commande, transactionEnCours.IdDivision.Value);
                }

                // Each division field overrides the branch value only when it is non-blank. The
                // name is overridden only when ImprimerNomSurDocument is true.
                if (div != null)
                {
                    List<Division.Telephone> lstTelephones = Entites.Singleton.GetInstance.GetDatabase2.GetDivision.GetLstTelephonesParDivision(commande, div.IdDivision);
                    
                    Province prov2 = null;
                    // A division province is used only for a positive id. Otherwise the active
                    // branch's province stays in the city line.
                    if (div.IdProvince.HasValue && div.IdProvince.Value > 0)
                        prov2 = Entites.Singleton.GetInstance.GetDatabase2.GetProvince.GetProvinceParId(commande, div.IdProvince.Value);

                    if (div.ImprimerNomSurDocument) nom = div.Nom;
                    if (!string.IsNullOrWhiteSpace(div.Adresse)) adresse = div.Adresse;

                    // The city line is assembled field by field. For example, a division with its
                    // own Ville but a blank CodePostal prints the division's city with the
                    // branch's postal code.
                    ville = string.Format("{0}, {1} {2}",
                        (!string.IsNullOrWhiteSpace(div.Ville)) ? div.Ville : Entites.Singleton.GetInstance.SuccursaleActive.Ville,
                        (prov2 != null) ? prov2.NomAn : prov.NomAn,
                        (!string.IsNullOrWhiteSpace(div.CodePostal)) ? div.CodePostal : Entites.Singleton.GetInstance.SuccursaleActive.CodePostal
                        );

                    if (!string.IsNullOrWhiteSpace(div.SiteWeb)) siteWeb = div.SiteWeb;
                    if (!string.IsNullOrWhiteSpace(div.Courriel)) courriel = div.Courriel;

                    // The first of the division's phones replaces the branch phone. An empty list
                    // keeps the branch phone.
                    if (lstTelephones.Count > 0) telephone = lstTelephones[0].Numero;

                    // A non-empty division logo replaces the branch logo, decoded the same way.
                    if (div.Logo != null && div.Logo.Length > 0)
                        image = PdfImage.FromImage((Bitmap)new ImageConverter().ConvertFrom(Methodes.DeCompressByteArray(div.Logo)));
                }

                // The logo is scaled into a 135 by 60 box at the top-left corner, left of the text
                // column at x=150.
                if (image != null)
                pdfGraphics.DrawImage(image, 10, 10, 135, 60);
              
                // The company lines stack at x=150 in rows of h starting at y=10: name in upper
                // case, address, city line, phone, web site, then email at 10+5h.
                pdfGraphics.DrawString(nom.ToUpper(), arial9, sbNoir, new RectangleF(150, 10, 440, arial9.Height));
                pdfGraphics.DrawString(adresse, arial9, sbNoir, new RectangleF(150, 10 + arial9.Height, 440, arial9.Height));
                pdfGraphics.DrawString(ville, arial9, sbNoir, new RectangleF(150, 10 + arial9.Height * 2, 440, arial9.Height));
                pdfGraphics.DrawString("Téléphone/Phone : " + telephone, arial9, sbNoir, new RectangleF(150, 10 + arial9.Height * 3, 440, arial9.Height));
                pdfGraphics.DrawString(siteWeb, arial9, sbNoir, new RectangleF(150, 10 + arial9.Height * 4, 440, arial9.Height));
                pdfGraphics.DrawString(courriel, arial9, sbNoir, new RectangleF(150, 10 + arial9.Height * 5, 440, arial9.Height));

                // These two short segments form an L-shaped corner mark at the top left of the
                // address area, 40 units long each way, from y=100 to 140.
                pdfGraphics.DrawLine(pen, 20, 100, 60, 100);
                pdfGraphics.DrawLine(pen, 20, 100, 20, 140);

                // The mirrored corner mark is placed from the page width, so it stays 20 units
                // from the right edge on any page size.
                pdfGraphics.DrawLine(pen, page.Size.Width - 60, 100, page.Size.Width - 20, 100);
                pdfGraphics.DrawLine(pen, page.Size.Width - 20, 100, page.Size.Width - 20, 140);

                // clientFacture is the billed-to client, if any. typeTransaction is the type
                // passed to ImprimerVenduA, defaulting to bonDeVente.
                RENSATIX.Comptabilite.Client clientFacture = null;
                TypeDeTransaction typeTransaction = TypeDeTransaction.bonDeVente;
                if (transactionEnCours != null)
                {
                    typeTransaction = transactionEnCours.TypeTransaction;
                    // A positive idFacture takes the billed-to client from the invoice record and
                    // makes the sold-to block print as for an invoice. Otherwise a positive
                    // IdFacturerA on the customer selects that client.
                    if (idFacture > 0)
                    {
                        clientFacture = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureAParIdFacture(commande, idFacture);
                        typeTransaction = TypeDeTransaction.facture;
                    }
                    else if (client.IdFacturerA.HasValue && client.IdFacturerA.Value > 0)
                        clientFacture = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, client.IdFacturerA.Value);
                }
                else if (inscriptionEnCours != null)
                {
                    // Inscriptions are always treated as invoices, and their billed-to client
                    // always comes from IdFactureA.
                    typeTransaction = TypeDeTransaction.facture;
                    clientFacture = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, inscriptionEnCours.IdFactureA);
                }
                else if (multiTransaction != null)
                {
                    // Multi-transactions follow the same rules as single transactions but always
                    // start from bonDeVente.
                    typeTransaction = TypeDeTransaction.bonDeVente;

                    if (idFacture > 0)
                    {
                        clientFacture = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureAParIdFacture(commande, idFacture);
                        typeTransaction = TypeDeTransaction.facture;
                    }
                    else if (client.IdFacturerA.HasValue && client.IdFacturerA.Value > 0)
                        clientFacture = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, client.IdFacturerA.Value);
                }
                
                // The project line is drawn only for single transactions, only when
                // ImpTransfererProjet is on and the project id is positive. It appears at y=85 as,
                // for example, "Project : 12 Name" in English.
                if (transactionEnCours != null && Entites.Singleton.GetInstance.Parametre.ImpTransfererProjet
                    && transactionEnCours.IdProjetContracteur.HasValue && transactionEnCours.IdProjetContracteur.Value > 0)
                {
                    ProjetContracteur prjP = Entites.Singleton.GetInstance.GetDatabase2.GetProjet.GetProjet(commande, transactionEnCours.IdProjetContracteur.Value);
                    if (prjP != null)
                    {
                        pdfGraphics.DrawString(string.Format("{0} : {1}", (Langue.IsAnglais())?"Project":"Projet", prjP.Num + " " + prjP.Nom), arial8, sbNoir, new RectangleF(35, 85, page.Size.Width, arial9.Height));
                    }
                }

                // When a billed-to client exists, it is printed as the main party and the original
                // customer is passed as the second argument. Otherwise the customer is printed
                // alone with null.
                ImprimerVenduA(commande, pdfGraphics, (clientFacture != null) ? clientFacture : client, (clientFacture != null) ? client : null, arial9, sbNoir, typeTransaction);
                           
                
                // The ship-to heading sits at x=325, y=102. Each address line below sits at x=340
                // on row 102 + h times its line number.
                pdfGraphics.DrawString("EXPEDIÉ À / SHIPPED TO :", arial9, sbNoir, new RectangleF(325, 102, 340, arial9.Height));

                Facture.Adresse adrFac = null;
                // The invoice's own shipping address is loaded only for a positive idFacture. When
                // found, it takes priority over the transaction's ExpedieA fields and the
                // customer's address.
                if (idFacture > 0) adrFac = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetAdresseFacture(commande, idFacture);

                if (adrFac != null)
                {
                    // Each null line is skipped without shifting the others, so Adresse3 always
                    // sits on row 3 even when Adresse2 is missing.
                    if (adrFac.Adresse1 != null) pdfGraphics.DrawString(adrFac.Adresse1, arial9, sbNoir, new RectangleF(340, Convert.ToInt32(102 + arial9.Height), 260, arial9.Height));
                    if (adrFac.Adresse2 != null) pdfGraphics.DrawString(adrFac.Adresse2, arial9, sbNoir, new RectangleF(340, Convert.ToInt32(102 + arial9.Height * 2), 260, arial9.Height));
                    if (adrFac.Adresse3 != null) pdfGraphics.DrawString(adrFac.Adresse3, arial9, sbNoir, new RectangleF(340, Convert.ToInt32(102 + arial9.Height * 3), 260, arial9.Height));
                    if (adrFac.Adresse4 != null) pdfGraphics.DrawString(adrFac.Adresse4, arial9, sbNoir, new RectangleF(340, Convert.ToInt32(102 + arial9.Height * 4), 260, arial9.Height));

                    if (transactionEnCours != null && string.IsNullOrWhiteSpace(transactionEnCours.ExpedieA1)
                        && string.IsNullOrWhiteSpace(transactionEnCours.ExpedieA2)
                        && (!string.IsNullOrWhiteSpace(transactionEnCours.ExpedieA3) ||
                        !string.IsNullOrWhiteSpace(transactionEnCours.ExpedieA4)))
                    {
                        string txt = string.Empty;
                        if (!string.IsNullOrWhiteSpace(transactionEnCours.ExpedieA3)) txt = transactionEnCours.ExpedieA3; 
                        if (!string.IsNullOrWhiteSpace(transactionEnCours.ExpedieA4) && !string.IsNullOrWhiteSpace(txt))
                            txt += " " + transactionEnCours.ExpedieA4;
                        else if (!string.IsNullOrWhiteSpace(transactionEnCours.ExpedieA4)) txt = transactionEnCours.ExpedieA4;

                        // The note box is two 6-point rows tall at y = 100 + 5h, below the fourth
                        // address row.
                        pdfGraphics.DrawString(txt, 
                            arial6it, sbNoir, new RectangleF(340, Convert.ToInt32(100 + arial9.Height * 5), 260, arial6it.Height * 2));
                    }
                }
                else if (transactionEnCours != null && (transactionEnCours.ExpedieA1 != null || transactionEnCours.ExpedieA2 != null))
                {
                    if (transactionEnCours.ExpedieA1 != null) pdfGraphics.DrawString(transactionEnCours.ExpedieA1, arial9, sbNoir, new RectangleF(340, Convert.ToInt32(102 + arial9.Height), 260, arial9.Height));
                    if (transactionEnCours.ExpedieA2 != null) pdfGraphics.DrawString(transactionEnCours.ExpedieA2, arial9, sbNoir, new RectangleF(340, Convert.ToInt32(102 + arial9.Height * 2), 260, arial9.Height));
                    if (transactionEnCours.ExpedieA3 != null) pdfGraphics.DrawString(transactionEnCours.ExpedieA3, arial9, sbNoir, new RectangleF(340, Convert.ToInt32(102 + arial9.Height * 3), 260, arial9.Height));
                    if (transactionEnCours.ExpedieA4 != null) pdfGraphics.DrawString(transactionEnCours.ExpedieA4, arial9, sbNoir, new RectangleF(340, Convert.ToInt32(102 + arial9.Height * 4), 260, arial9.Height));
                    
                }
                else if (transactionEnCours != null)
                {
                    // A company customer prints its Nom alone. Every other type prints Prenom, a
                    // space, then Nom.
                    string lcNom = (client.TypeDeClient == RENSATIX.Comptabilite.Client.TypeClient.compagnie) ? client.Nom : client.Prenom + " " + client.Nom;

                    List<RENSATIX.Comptabilite.Client.Telephone> lesTels = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetLstTelephonesParClient(commande, client.IdClient);
                    // lstTels runs parallel to the customer's phone list. A phone whose type is
                    // not one of the four cases leaves its entry null.
                    string[] lstTels = new string[lesTels.Count];
                    bool lcHorsQC = false;
                    for (int i = 0; i < lesTels.Count; i++)
                    {
                        switch (lesTels[i].TypeTelephone)
                        {
                            case TypeTelephone.fax:
                                lstTels[i] = "Télécopieur/Fax : " + Methodes.formatTelephone(lesTels[i].Numero, ref lcHorsQC);
                                break;
                            case TypeTelephone.cellulaire:
                                lstTels[i] = "Cellulaire/Mobile : " + Methodes.formatTelephone(lesTels[i].Numero, ref lcHorsQC);
                                break;
                            case TypeTelephone.telephone:
                                lstTels[i] ="Téléphone/Phone : " + Methodes.formatTelephone(lesTels[i].Numero, ref lcHorsQC);
                                break;
                            case TypeTelephone.pagette:
                                lstTels[i] = "Pagette/Pager : " + Methodes.formatTelephone(lesTels[i].Numero, ref lcHorsQC);
                                break;
                        }
                    }

                    // Padding then cutting fixes the text width. A 12-character name becomes
                    // exactly 50 characters, while a 60-character address is cut to 40. A null
                    // Adresse or Ville concatenates as empty, so the padding still applies.
                    pdfGraphics.DrawString((lcNom + new string(' ', 50)).Substring(0, 50) + "\n" +
                        (client.Adresse + new string(' ', 45)).Substring(0, 40) + "\n" +
                        (client.Ville + " (" + Entites.Singleton.GetInstance.GetDatabase2.GetProvince.GetNomProvinceParId(commande, client.IdProvince) + "), " + client.CodePostal + new string(' ', 45)).Substring(0, 40),
                        arial9, sbNoir, new Rectangle(340, Convert.ToInt32(102 + arial9.Height * 1), 260, Convert.ToInt32(arial9.Height * 4)));

                    // Only the first two phone entries are printed, on rows 4 and 5 below the
                    // heading, in the list's order.
                    for (int i = 0; i < lstTels.Length; i++)
                    {
                        if (i > 1) break;
                        pdfGraphics.DrawString(lstTels[i], arial9, sbNoir, new RectangleF(340, Convert.ToInt32(102 + arial9.Height * (i + 4)), 260, arial9.Height));
                    }
                }

                

                // The invoice is fetched again here for its note. A non-null note is drawn
                // right-aligned in bold underlined 8-point text, two rows tall, spanning from
                // x=150 to 20 units before the page's right edge at y = 62 + h.
                if (idFacture > 0)
                {
                     Facture fac = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParId(commande, idFacture);
                    if (fac != null && fac.Note != null)
                        pdfGraphics.DrawString(
                            fac.Note, arial8Under, sbNoir, new RectangleF(150, 62 + arial9.Height, page.Size.Width - 20 - 150, arial8Under.Height * 2), format);
                }

                // This full-width rule at y=165 separates the address area from the reference grid
                // below.
                pdfGraphics.DrawLine(pen, 21, 165, 799, 165);

                // The grid uses rows at 170 + h times n, with columns at x=30, 240 and 440. Each
                // label is in bold with its value one row below. The customer number and the
                // taxes, drawn later, fill the top row of the left and right columns.
                if (transactionEnCours != null)
                {
                    pdfGraphics.DrawString("Vendeur/Sales Person", arial8Bold, sbNoir, new RectangleF(240, 170, 240, arial8Bold.Height));
                    // The seller's name is printed only when the user id resolves to a user, so
                    // the label can appear with no value under it.
                    Usager us = Entites.Singleton.GetInstance.GetDatabase2.GetUsager.GetUsagerParId(commande, transactionEnCours.IdUsagerVendeur);
                    if (us != null) pdfGraphics.DrawString(us.NomComplet(), arial8, sbNoir, new RectangleF(240, 170 + arial9.Height, 240, arial8.Height));

                    pdfGraphics.DrawString("Commande client/Customer order", arial8Bold, sbNoir, new RectangleF(30, 170 + arial9.Height * 2, 240, arial8Bold.Height));
                    // Null text fields print as empty strings, leaving only their labels.
                    pdfGraphics.DrawString((transactionEnCours.CommandeClient != null) ? transactionEnCours.CommandeClient : String.Empty, arial8, sbNoir, new RectangleF(30, 170 + arial9.Height * 3, 240, arial8.Height));

                    pdfGraphics.DrawString("Expédié par/Picked By", arial8Bold, sbNoir, new RectangleF(240, 170 + arial9.Height * 2, 240, arial8Bold.Height));
                    pdfGraphics.DrawString((transactionEnCours.ExpediePar != null) ? transactionEnCours.ExpediePar : String.Empty, arial8, sbNoir, new RectangleF(240, 170 + arial9.Height * 3, 240, arial8.Height));

                    pdfGraphics.DrawString("Date requise/Required Date", arial8Bold, sbNoir, new RectangleF(30, 170 + arial9.Height * 4, 240, arial8Bold.Height));
                    // A transaction without a required date keeps the label and leaves its value
                    // row empty.
                    if (transactionEnCours.DateRequise.HasValue)
                        pdfGraphics.DrawString(transactionEnCours.DateRequise.Value.ToLongDateString(), arial8, sbNoir, new RectangleF(30, 170 + arial9.Height * 5, 240, arial8.Height));

                    pdfGraphics.DrawString("Notre référence/Reference No.", arial8Bold, sbNoir, new RectangleF(240, 170 + arial9.Height * 4, 240, arial8Bold.Height));
                    pdfGraphics.DrawString(transactionEnCours.Reference.ToString(), arial8, sbNoir, new RectangleF(240, 170 + arial9.Height * 5, 240, arial8.Height));
                }
                else if (multiTransaction != null)
                {
                    // For multi-transactions the customer order goes in the middle column's top
                    // row, in a 120-wide box two rows tall so long values wrap.
                    pdfGraphics.DrawString("Commande client/Customer order", arial8Bold, sbNoir, new RectangleF(240, 170, 240, arial8Bold.Height));
                    pdfGraphics.DrawString(multiTransaction.CommandeClient ?? string.Empty, arial8, sbNoir, new RectangleF(240, 170 + arial9.Height, 120, arial8.Height*2));

                    pdfGraphics.DrawString("Commentaire/Comment", arial8Bold, sbNoir, new RectangleF(30, 170 + arial9.Height * 2, 240, arial8Bold.Height));
                    // The billing comment uses 6-point text in a 350-wide, five-row box under the
                    // left column, so it can hold several wrapped lines.
                    pdfGraphics.DrawString(multiTransaction.CommentaireFacturation ?? string.Empty, arial6, sbNoir, new RectangleF(30, 170 + arial9.Height * 3, 350, arial6.Height*5));

                }

                // The customer number is drawn for every document type and always comes from
                // client, not from the billed-to client.
                pdfGraphics.DrawString("No du client/Customer Number", arial8Bold, sbNoir, new RectangleF(30, 170, 240, arial8Bold.Height));
                pdfGraphics.DrawString(client.Numero, arial8, sbNoir, new RectangleF(30, 170 + arial9.Height, 240, arial8.Height));

                pdfGraphics.DrawString("Taxes", arial8Bold, sbNoir, new RectangleF(440, 170, 240, arial8Bold.Height));
                // The two tax numbers share one line, joined by a single space.
                pdfGraphics.DrawString(Entites.Singleton.GetInstance.Parametre.NumeroTPS + " " + Entites.Singleton.GetInstance.Parametre.NumeroTVQ, arial8, sbNoir, new RectangleF(440, 170 + arial9.Height, 240, arial8.Height));
               
                // The RBQ licence is shown only while the distributor module is inactive.
                // Otherwise rows 2 and 3 of that column stay empty.
                if (!Entites.Singleton.GetInstance.GetModuleDistributeurActif)
                {
                    pdfGraphics.DrawString("Licence R.B.Q.", arial8Bold, sbNoir, new RectangleF(440, 170 + arial9.Height * 2, 240, arial8Bold.Height));
                    pdfGraphics.DrawString(Entites.Singleton.GetInstance.Parametre.LicenceRBQ, arial8, sbNoir, new RectangleF(440, 170 + arial9.Height * 3, 240, arial8.Height));
                }
                
                // The terms label is always drawn. Its description appears only if a payment term
                // is found below.
                pdfGraphics.DrawString("Conditions/Terms", arial8Bold, sbNoir, new RectangleF(440, 170 + arial9.Height * 4, 240, arial8Bold.Height));
                
                // Payment terms are resolved in order: the document's own term, then the
                // customer's term, then the default term of the document's receivable. The found
                // description is drawn in 6-point text, 160 wide and two rows tall, at 170 + 5h.
                TermePaiement termePaiement = null;
                if (transactionEnCours != null)
                {
                    if (transactionEnCours.IdTermePaiement != null) termePaiement = Entites.Singleton.GetInstance.GetDatabase2.GetTermePaiement.GetTermePaiementParId(commande, transactionEnCours.IdTermePaiement.Value);
                    else if (client.IdTermePaiement != null) termePaiement = Entites.Singleton.GetInstance.GetDatabase2.GetTermePaiement.GetTermePaiementParId(commande, client.IdTermePaiement.Value);

                    if (termePaiement != null)
                        pdfGraphics.DrawString(termePaiement.Description, arial6, sbNoir, new RectangleF(440, 170 + (arial9.Height * 5), 160, arial6.Height * 2));
                    else
                    {
                        // The fallback receivable for a single transaction is the one referenced
                        // by the transaction itself.
                        Recevable rec = Entites.Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(commande, transactionEnCours.IdRecevable);

                        termePaiement = Entites.Singleton.GetInstance.GetDatabase2.GetTermePaiement.GetTermePaiementParId(commande, rec.IdTermePaiementDefaut);
                        if (termePaiement != null)
                            pdfGraphics.DrawString(termePaiement.Description, arial6, sbNoir, new RectangleF(440, 170 + (arial9.Height * 5), 160, arial6.Height * 2));
                    }
                }
                else if (inscriptionEnCours != null)
                {
                    if (inscriptionEnCours.IdTermePaiement != null) termePaiement = Entites.Singleton.GetInstance.GetDatabase2.GetTermePaiement.GetTermePaiementParId(commande, inscriptionEnCours.IdTermePaiement.Value);
                    else if (client.IdTermePaiement != null) termePaiement = Entites.Singleton.GetInstance.GetDatabase2.GetTermePaiement.GetTermePaiementParId(commande, client.IdTermePaiement.Value);

                    if (termePaiement != null)
                        pdfGraphics.DrawString(termePaiement.Description, arial6, sbNoir, new RectangleF(440, 170 + (arial9.Height * 5), 160, arial6.Height * 2));
                    else
                    {
                        // An inscription falls back to its own receivable, the same way a
                        // transaction does.
                        Recevable rec = Entites.Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(commande, inscriptionEnCours.IdRecevable);

                        termePaiement = Entites.Singleton.GetInstance.GetDatabase2.GetTermePaiement.GetTermePaiementParId(commande, rec.IdTermePaiementDefaut);
                        if (termePaiement != null)
                            pdfGraphics.DrawString(termePaiement.Description, arial6, sbNoir, new RectangleF(440, 170 + (arial9.Height * 5), 160, arial6.Height * 2));
                    }
                }
                else if (multiTransaction != null)
                {
                    // A multi-transaction's term id is compared with zero, so 0 or a negative
                    // value means it has no term of its own. Its fallback receivable comes from
                    // the customer's IdRecevable rather than from the document.
                    if (multiTransaction.IdTermePaiement > 0) termePaiement = Entites.Singleton.GetInstance.GetDatabase2.GetTermePaiement.GetTermePaiementParId(commande, multiTransaction.IdTermePaiement);
                    else if (client.IdTermePaiement != null) termePaiement = Entites.Singleton.GetInstance.GetDatabase2.GetTermePaiement.GetTermePaiementParId(commande, client.IdTermePaiement.Value);

                    if (termePaiement != null)
                        pdfGraphics.DrawString(termePaiement.Description, arial6, sbNoir, new RectangleF(440, 170 + (arial9.Height * 5), 160, arial6.Height * 2));
                    else
                    {
                        Recevable rec = Entites.Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(commande, client.IdRecevable);

                        termePaiement = Entites.Singleton.GetInstance.GetDatabase2.GetTermePaiement.GetTermePaiementParId(commande, rec.IdTermePaiementDefaut);
                        if (termePaiement != null)
                            pdfGraphics.DrawString(termePaiement.Description, arial6, sbNoir, new RectangleF(440, 170 + (arial9.Height * 5), 160, arial6.Height * 2));
                    }
                }

                // The heading band is a 778 by 20 rectangle at y=242, shaded from white to light
                // gray at a 90-degree gradient angle. All column titles are drawn on top of it.
                PdfLinearGradientBrush linear4 = new PdfLinearGradientBrush(new RectangleF(21, 242, 778, 20), Color.White, Color.LightGray, 90f);
                pdfGraphics.DrawRectangle(linear4, new RectangleF(21, 242, 778, 20));

                // This rule at 177 + 6h closes the reference grid just above the heading band.
                pdfGraphics.DrawLine(pen, 21, 177 + arial9.Height * 6, 799, 177 + arial9.Height * 6);
                // CODE and DESCRIPTION are left-aligned and use a single row. The remaining
                // headings are right-aligned in their boxes and use two rows, French at y=242 and
                // English at 242 + h.
                pdfGraphics.DrawString("CODE", arial8, sbNoir, new RectangleF(25, 242, 110, arial8.Height));
                pdfGraphics.DrawString("DESCRIPTION", arial8, sbNoir, new RectangleF(110, 242, 250, arial8.Height));

                // Quantity headings appear only when afficherQte is set. The second column reads
                // SHIPPED for single documents and BILLED when a multi-transaction is printed.
                if (afficherQte)
                {
                    pdfGraphics.DrawString("COMMANDÉ", arial8, sbNoir, new RectangleF(280, 242, 60, arial8.Height), format);
                    pdfGraphics.DrawString("ORDERED", arial8, sbNoir, new RectangleF(280, 242 + arial9.Height, 60, arial8.Height), format);

                    if (multiTransaction == null)
                    {
                        pdfGraphics.DrawString("EXPÉDIÉ", arial8, sbNoir, new RectangleF(330, 242, 60, arial8.Height), format);
                        pdfGraphics.DrawString("SHIPPED", arial8, sbNoir, new RectangleF(330, 242 + arial9.Height, 60, arial8.Height), format);
                    }
                    else
                    {
                        pdfGraphics.DrawString("FACTURÉ", arial8, sbNoir, new RectangleF(330, 242, 60, arial8.Height), format);
                        pdfGraphics.DrawString("BILLED", arial8, sbNoir, new RectangleF(330, 242 + arial9.Height, 60, arial8.Height), format);
                    }
                }

                // Price headings appear only when afficherPrix is set: unit price ending at x=440,
                // a narrow discount column at 450, and the selling price ending at 540.
                if (afficherPrix)
                {
                    pdfGraphics.DrawString("PRIX UNIT.", arial8, sbNoir, new RectangleF(360, 242, 80, arial8.Height), format);
                    pdfGraphics.DrawString("UNIT PRICE", arial8, sbNoir, new RectangleF(360, 242 + arial9.Height, 80, arial8.Height), format);

                    pdfGraphics.DrawString("ESC", arial8, sbNoir, new RectangleF(450, 242, 20, arial8.Height), format);
                    pdfGraphics.DrawString("DISC", arial8, sbNoir, new RectangleF(450, 242 + arial9.Height, 20, arial8.Height), format);

                    pdfGraphics.DrawString("PRIX DE VENTE", arial8, sbNoir, new RectangleF(460, 242, 80, arial8.Height), format);
                    pdfGraphics.DrawString("SELLING PRICE", arial8, sbNoir, new RectangleF(460, 242 + arial9.Height, 80, arial8.Height), format);
                }

                // TOTAL is hidden in customer-file mode, matching the title block that says the
                // page is not an invoice. Both rows read TOTAL because the word is the same in
                // both languages.
                if (!afficherDossierClient)
                {
                    pdfGraphics.DrawString("TOTAL", arial8, sbNoir, new RectangleF(535, 242, 60, arial8.Height), format);
                    pdfGraphics.DrawString("TOTAL", arial8, sbNoir, new RectangleF(535, 242 + arial9.Height, 60, arial8.Height), format);
                }
            }
        }
    }
}
