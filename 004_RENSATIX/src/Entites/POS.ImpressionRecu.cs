/*
 * Prints a receipt on a narrow roll printer by subclassing PrintDocument. Each of the three
 * constructors fills only the fields its layout reads and fixes the layout kind, and OnPrintPage
 * picks the matching drawing method from that kind. Each drawing method fetches its data from the
 * database named in db. It then draws from the top of the page downward, advancing a running y
 * coordinate by font heights, and finishes with the document's number as a barcode. The barcode is
 * drawn with a font from the params folder, loaded by LoadFontFamily. Under Mono, OnPrintPage and
 * LoadFontFamily both adjust drawing so text lands at the same size and place.
 */
using MySqlConnector;
using RENSATIX.Comptabilite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
    public class POS : PrintDocument
    {

        /// <summary>
        /// Transaction behind the coupon and the invoice receipt: its reference, client, seller,
        /// branch and type fill the page. The sample constructor leaves it null.
        /// </summary>
        private Transaction transac;
        /// <summary>
        /// Sample printed by the sample receipt; only the third constructor sets it.
        /// </summary>
        private Echantillons echantillon;
        /// <summary>
        /// Invoice id read by ImprimerRecu to fetch the invoice, its lines and its payments; it
        /// stays 0 unless the second constructor sets it.
        /// </summary>
        private int idFacture;
        /// <summary>
        /// Layout kind that OnPrintPage switches on.
        /// </summary>
        private Type type;
        /// <summary>
        /// Database name handed to Connexion, Parametre, InfoCompagnie and every GetDatabase
        /// lookup; null when the caller omits it.
        /// </summary>
        private String db;
        /// <summary>
        /// On the coupon it makes the tax group load its taxes through GetLstTaxeMobile2 before
        /// they are summed. On the invoice receipt it narrows the centred text width to the
        /// measured width of the address.
        /// </summary>
        private bool webpos = false;
        /// <summary>
        /// Cash handed over, printed on the invoice receipt next to mtnremis, and only when
        /// mtnremis is above zero.
        /// </summary>
        private decimal mtnrecu;
        /// <summary>
        /// Change given back; a value above zero adds the cash and change lines to the invoice
        /// receipt.
        /// </summary>
        private decimal mtnremis;
        /// <summary>
        /// Chooses the English wording for the balance on the coupon; only the first constructor
        /// sets it, so the other layouts keep false.
        /// </summary>
        private bool isAnglais = false;

        /// <summary>
        /// Sets what the coupon layout reads: printer, transaction, language and web flag. The
        /// invoice id and the two amounts keep their defaults, and the caller's type is stored as
        /// given.
        /// </summary>
        public POS(bool estAnglais, String imprimante, Transaction transac, Type type, bool posweb = false, String database = null, String address = null)
        {
            this.PrinterSettings.PrinterName = imprimante;
            this.transac = transac;
            this.type = type;
            this.webpos = posweb;
            this.db = database;
            this.isAnglais = estAnglais;
        }

        /// <summary>
        /// Sets what the invoice receipt reads: the invoice id and the cash received and returned,
        /// besides the printer and transaction. isAnglais stays false.
        /// </summary>
        public POS(String imprimante, Transaction transac, Type type, int idFact, decimal recu, decimal remis, bool posweb = false, String database = null, String address = null)
        {
            this.PrinterSettings.PrinterName = imprimante;
            this.transac = transac;
            this.type = type;
            this.idFacture = idFact;
            mtnrecu = recu;
            mtnremis = remis;
            this.webpos = posweb;
            this.db = database;
        }

        /// <summary>
        /// Forces the sample layout and keeps the sample; transac stays null and webpos stays
        /// false, which the sample layout never reads.
        /// </summary>
        public POS(String imprimante, Echantillons echan, String database = null, String address = null)
        {
            this.PrinterSettings.PrinterName = imprimante;
            this.type = Type.recuEchantillon;
            this.echantillon = echan;
            this.db = database;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            // Sous Mono, l'imprimante place le texte en points quelle que soit l'unité de la page, mais en découpe le
            // rectangle dans cette unité : on dessine en points, à l'échelle des centièmes de pouce de la page.
            if (System.Type.GetType("Mono.Runtime") != null)
            {
                // 0.72 converts hundredths of an inch to points (72 per inch), so a page
                // coordinate of 100 is drawn at 72 points, one inch.
                e.Graphics.PageUnit = GraphicsUnit.Point;
                e.Graphics.ScaleTransform(0.72f, 0.72f);
            }
            // Raises the PrintPage event for any subscriber before the receipt is drawn on the
            // same Graphics.
            base.OnPrintPage(e);

            // HasMorePages is never set, so every job is one page however far y runs. A type
            // outside the three cases prints a blank page.
            switch (type)
            {
                case Type.couponCaisse:
                    ImprimerCouponDeCaisse(e);
                    break;

                case Type.recu:
                    ImprimerRecu(e);
                    break;

                case Type.recuEchantillon:
                    ImprimerRecuEchantillon(e);
                    break;
            }
        }

        private void ImprimerCouponDeCaisse(PrintPageEventArgs e)
        {
            // One connection opens here, and its command object is shared by every lookup below.
            // It is closed and disposed only after the barcode is drawn.
            GetDatabase2 gd = new GetDatabase2();
            Connexion cnx = new Connexion(db);
            cnx.MySqlCommande.Connection.Open();
            MySqlCommand cmd = cnx.MySqlCommande;

            Graphics g = e.Graphics;
            Font fnt = new Font("Segoe UI", 10);
            Font fntb = new Font("Segoe UI", 10, FontStyle.Bold);
            Font fnti = new Font("Segoe UI", 9, FontStyle.Italic);
            SolidBrush blk = new SolidBrush(Color.Black);
            SolidBrush wht = new SolidBrush(Color.White);

            StringFormat formatDroite = new StringFormat();
            formatDroite.Alignment = StringAlignment.Far;
            StringFormat formatCentre = new StringFormat();
            formatCentre.Alignment = StringAlignment.Center;

            // Running vertical position; every line below is placed at y, and y then grows by a
            // font height or more.
            int y = 0;
            // dépôt/deposit
            String message = "Veuillez remettre cette copie à la caisse afin de faire un dépôt sur votre bon de vente ou payer votre facture. Merci!";
            String messageAn = "Please give this copy to the cashier in order to make a deposit on your purchase agreement or to pay your bill. Thank you!";

            // Estimates how many wrapped lines the message needs by subtracting the usable width
            // until the remainder fits. For example, usable width 260 and measured width 700 leave
            // 440, then 180, so the box is three lines high and y grows by two lines. Only widths
            // are counted, not where words break.
            SizeF msrSize = g.MeasureString(message, fnt);
            Rectangle rectMessage = new Rectangle(0, 0, e.PageBounds.Width - 20, fnt.Height);

            while (msrSize.Width > e.PageBounds.Width - 20)
            {
                msrSize.Width = msrSize.Width - (e.PageBounds.Width - 20);
                rectMessage.Height += fnt.Height;
                y += fnt.Height;
            }
            // Same estimate for the English message, in the italic font, but y is not advanced
            // here; the English box is placed after the French one instead.
            msrSize = g.MeasureString(messageAn, fnti);
            Rectangle rectMessageAn = new Rectangle(0, 0, e.PageBounds.Width - 20, fnti.Height);

            while (msrSize.Width > e.PageBounds.Width - 20)
            {
                msrSize.Width = msrSize.Width - (e.PageBounds.Width - 20);
                rectMessageAn.Height += fnti.Height;
            }

            g.DrawString(message, fnt, blk, rectMessage, formatCentre);
            y += fnt.Height;
            // Starts the English text just below the French block, since y now equals the French
            // box height.
            rectMessageAn.Y = y;
            g.DrawString(messageAn, fnti, blk, rectMessageAn, formatCentre);
            // Adds as many font heights as y already spans, plus one. With fnt.Height 18 and y 54,
            // it adds 54 + 18 and y becomes 126.
            y += fnt.Height * (rectMessageAn.Y / fnt.Height) + + fnt.Height ;

            //Date et heure
            g.FillRectangle(blk, new Rectangle(0, y, 195, fntb.Height));
            // White text on the 195-wide black band: the label at x 0 and the current date and
            // time, in the current culture format, from x 52.
            g.DrawString("DATE", fntb, wht, new Rectangle(0, y, 60, fntb.Height));
            g.DrawString(DateTime.Now.ToString(), fntb, wht, new Rectangle(52, y, 138, fntb.Height));
            y += fnt.Height*2;
            // Transaction reference; the same value is printed as the barcode at the bottom.
            g.DrawString("REF      # " + transac.Reference.ToString(), fntb, blk, new Rectangle(0, y, e.PageBounds.Width, fntb.Height));
            y += fnt.Height * 2;
            //Client #
            Client client = gd.GetClient.GetClientParId(cmd, transac.IdClient);
            
            //Numéro
            g.DrawString("CLIENT # " + client.Numero, fnt, blk, new Rectangle(0, y, e.PageBounds.Width, fnt.Height));
            y += fnt.Height;
            //Nom/Prénom
            if(client.TypeDeClient == Client.TypeClient.compagnie)
                g.DrawString(client.Nom, fnti, blk, new Rectangle(0, y, e.PageBounds.Width, fnti.Height));
            else
                g.DrawString(client.Prenom + " " + client.Nom, fnti, blk, new Rectangle(0, y, e.PageBounds.Width, fnti.Height));
            y += fnt.Height;
            //Adresse
            g.DrawString(client.Adresse, fnti, blk, new Rectangle(0, y, e.PageBounds.Width, fnti.Height));
            y += fnt.Height;
            //Ville, Province, CP
            g.DrawString(client.Ville + " " + gd.GetProvince.GetNomProvinceParId(cmd, client.IdProvince) + " " + client.CodePostal, fnti, blk, new Rectangle(0, y, e.PageBounds.Width, fnti.Height));
            y += fnti.Height*2;
            //Téléphone
            List<Client.Telephone> telephones = gd.GetClient.GetLstTelephonesParClient(cmd, client.IdClient);
            // One label per phone, in the order the lookup returns them. A phone type outside the
            // four cases leaves its slot null.
            String[] tels = new String[telephones.Count];
            bool ext=false;
            for (int nu = 0; nu < telephones.Count; nu++)
            {
                switch (telephones[nu].TypeTelephone)
                {
                    case Parametre.TypeTelephone.fax:
                        tels[nu] = "Télécopieur/Fax : " + Methodes.formatTelephone(telephones[nu].Numero, ref ext);
                        break;
                    case Parametre.TypeTelephone.cellulaire:
                        tels[nu] = "Cellulaire/Mobile : " + Methodes.formatTelephone(telephones[nu].Numero, ref ext);
                        break;
                    case Parametre.TypeTelephone.telephone:
                        tels[nu] = "Téléphone/Phone : " + Methodes.formatTelephone(telephones[nu].Numero, ref ext);
                        break;
                    case Parametre.TypeTelephone.pagette:
                        tels[nu] = "Pagette/Pager : " + Methodes.formatTelephone(telephones[nu].Numero, ref ext);
                        break;
                }
            }
            for(int u = 0; u < tels.Length; u++)
            {
                // At most two phone lines are printed, indexes 0 and 1; later numbers are skipped.
                if(u > 1)
                    break;

                g.DrawString(tels[u], fnti, blk, new Rectangle(0, y, e.PageBounds.Width, fnti.Height));
                y += fnt.Height;
            }
                y += fnt.Height;
            //Vendeur/Sales rep
            g.DrawString("Vendeur/Sales rep. : " + gd.GetUsager.GetUsagerNomParId(cmd, transac.IdUsagerVendeur), fnti, blk, new Rectangle(0, y, e.PageBounds.Width, fnti.Height));
            y += fnt.Height*2;

            //Séparateur
            g.DrawString("".PadLeft(40, '*'), fnt, blk, new Rectangle(0, y, e.PageBounds.Width - 20, fnt.Height), formatCentre);
            y += fnt.Height;
            //Type de transaction
            if (transac.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente)
            {
                g.DrawString("BON DE VENTE", fnt, blk, new Rectangle(0, y, e.PageBounds.Width - 20, fnt.Height), formatCentre);
                y += fnt.Height;
                g.DrawString("PURCHASE AGREEMENT", fnt, blk, new Rectangle(0, y, e.PageBounds.Width - 20, fnt.Height), formatCentre);
            }
            else if (transac.TypeTransaction == Transaction.TypeDeTransaction.facture || transac.TypeTransaction == Transaction.TypeDeTransaction.factureDirecte)
            {
                g.DrawString("FACTURE", fnt, blk, new Rectangle(0, y, e.PageBounds.Width - 20, fnt.Height), formatCentre);
                y += fnt.Height;
                g.DrawString("INVOICE", fnt, blk, new Rectangle(0, y, e.PageBounds.Width - 20, fnt.Height), formatCentre);
            }
            y += fnt.Height;
            //Séparateur
            g.DrawString("".PadLeft(40, '*'), fnt, blk, new Rectangle(0, y, e.PageBounds.Width - 20, fnt.Height), formatCentre);
            y += fnt.Height*2;
            //Solde dû

            if (isAnglais)
                g.DrawString("BALANCE OF", fnt, blk, new Rectangle(0, y, e.PageBounds.Width, fnt.Height));
            else
                g.DrawString("SOLDE DÛ", fnt, blk, new Rectangle(0, y, e.PageBounds.Width, fnt.Height));

            string somme = string.Empty;
            // Array positions read here: [0] and [1] are decimals added and subtracted, [2] a tax
            // group id, [3] the open-account flag, [4] a receivable id, and [5] the amount that
            // taxes are computed on.
            object[] donnees = gd.GetFacturation.GetSoldeTransac(cmd, transac.IdTransaction);

            // Open accounts print text instead of an amount, and no taxes are looked up.
            if ((bool)donnees[3])
            {
                if (isAnglais)
                    somme = "Open account";
                else
                    somme = "Compte ouvert";
            }
            else
            {
                decimal totCredit = 0;
                RENSATIX.Comptabilite.Taxe.Groupe group = null;
                int idGroup = (int)donnees[2];
                // Tax group choice: the transaction's own group when its id is above zero.
                // Otherwise the receivable's default group is used, unless the accounting mode is
                // acomba, which uses the parameters' default group.
                if (idGroup > 0)
                    group = gd.GetTaxe.GetGroupeParId(cmd, idGroup);
                else
                {
                    Parametre param = new Parametre(cmd);
                    if (param.GestionDeLaComptabilite != Parametre.GestionComptabilite.acomba)
                    {
                        Comptabilite.Recevable mtf = gd.GetRecevable.GetRecevableParId(cmd, (int)donnees[4]);
                        group = gd.GetTaxe.GetGroupeParId(cmd, mtf.IdGroupeTaxeDefaut);
                    }
                    else
                        group = gd.GetTaxe.GetGroupeParId(cmd, param.NoGroupeTaxeDefaut);
                }
                totCredit = (decimal)donnees[0];
                if (group != null)
                {
                    // On the web point of sale the group's tax list is loaded through
                    // GetLstTaxeMobile2 before LstTaxes is read.
                    if(webpos)
                         group.GetLstTaxeMobile2(cmd);

                    foreach (Comptabilite.Taxe taxe in group.LstTaxes)
                    {
                        // Each tax is rounded to cents on its own, halves away from zero, and
                        // taxes apply to [5], not [0]. Example: [5] 100.10 at rate 0.05 gives
                        // 5.005, rounded to 5.01.
                        totCredit += Math.Round(Convert.ToDecimal(donnees[5]) * taxe.Taux, 2, MidpointRounding.AwayFromZero);
                    }
                    
                }
                // Balance = [0] + rounded taxes − [1]. With [0] 100.10, taxes 5.01 and 9.98, and
                // [1] 50, it prints 65.09. Without a group, no tax is added.
                totCredit -= (decimal)donnees[1];
                somme = totCredit.ToString("C");
            }
            

            // Right-aligned in a 75-wide box starting at x 160, on the same row as the label.
            g.DrawString(somme, fntb, blk, new Rectangle(160, y,75, fntb.Height), formatDroite);
            y += fnt.Height*2;

            // One row per payment on the transaction. The mode name is left out when its lookup
            // returns null, but the amount still prints.
            foreach (Transaction.Paiement pmtcli in gd.GetPaiementClient.GetLstPaiementsParTransac(cmd, transac.IdTransaction))
            {
                Comptabilite.ModePaiement mode = gd.GetModePaiement.GetModePaiementParId(cmd, pmtcli.IdModePaiement);
                if (mode != null)
                    g.DrawString(string.Format("PMT\t{0}", mode.Nom), fnt, blk, new Rectangle(0, y, 220, fnt.Height));

                g.DrawString(pmtcli.Montant.ToString("C2"), fnt, blk, new Rectangle(160, y, 75, fnt.Height), formatDroite);
                y += fnt.Height;
            }


            //Code à barre
            PrivateFontCollection pfc = new PrivateFontCollection();
            // pfc receives the collection created inside LoadFontFamily through the out parameter.
            FontFamily ff = LoadFontFamily(AppDomain.CurrentDomain.BaseDirectory + "params\\FREE3OF9.TTF", out pfc);
            Font church40B = new Font(ff, 48);

            y += fnt.Height*3;
            // The reference is framed by asterisks, the start and stop characters the 3-of-9
            // barcode font draws.
            g.DrawString("*" + transac.Reference.ToString() + "*", church40B, blk, new Rectangle(0, y, e.PageBounds.Width - 20, church40B.Height), formatCentre);

            // Closed only on this path, after all lookups on cmd are done.
            cnx.MySqlCommande.Connection.Close();
            cnx.Dispose();
        }

        private void ImprimerRecu(PrintPageEventArgs e)
        {
            // This layout uses GetDatabase calls that take the database name for each lookup,
            // rather than one shared open command.
            GetDatabase gd = new GetDatabase();

            Graphics g = e.Graphics;
            Font fnt = new Font("Segoe UI", 9);
            Font fntb = new Font("Segoe UI", 9, FontStyle.Bold);
            Font fnti = new Font("Segoe UI", 8, FontStyle.Italic);
            // Smaller font for quantity, price, total and description on product lines.
            Font fntConv = new Font("Segoe UI", 8);
            SolidBrush blk = new SolidBrush(Color.Black);
            SolidBrush wht = new SolidBrush(Color.White);

            StringFormat formatDroite = new StringFormat();
            formatDroite.Alignment = StringAlignment.Far;
            StringFormat formatCentre = new StringFormat();
            formatCentre.Alignment = StringAlignment.Center;
            bool mformat = false;
            // Left offset added to every column's x; at 0 all columns start at the page edge.
            int xleftmargin = 0;
            int y = 0;

            Parametre.InfoCompagnie compagnieInfo = new Parametre.InfoCompagnie(db, null, true);

            formatCentre.Alignment = StringAlignment.Center;
            int printWidth = 0;
            string nomSociete = "";
            string adrSociete = "";
            string telSociete = "";
            string siteWeb="";
            // A transaction tied to a branch prints the branch's name, address and main phone; if
            // that branch is not found, all three stay empty. Without a branch, the company's
            // details are used.
            if (this.transac.IdSuccursale > 0)
            {
                Succursale succursale = gd.GetSuccursale.GetSuccursaleParId(this.transac.IdSuccursale, this.db, null);
                if (succursale != null)
                {
                    nomSociete = succursale.nom;
                    adrSociete = succursale.GetAdresse(this.db, null);
                    telSociete = Methodes.formatTelephone(succursale.GetTelephonePrincipal(this.db, null), ref mformat);
                }
                
            }
            else
            {
                nomSociete = compagnieInfo.Nom;
                adrSociete = compagnieInfo.GetAdresse(this.db, null);
                telSociete = Methodes.formatTelephone(compagnieInfo.GetTelephonePrincipal(), ref mformat);
            }
            // E-mail and web site always come from the company, even when a branch supplies the
            // rest of the header.
            string emailSociete = compagnieInfo.Courriel;
            Parametre param = new Parametre(this.db);
            // This setting replaces the name with the company name, including when a branch was
            // found.
            if (param.ImpNomSociete)
                nomSociete = compagnieInfo.Nom;

            // Only the seller's first name is printed, near the bottom.
            string vendeur = gd.GetUsager.GetUsagerParId(this.transac.IdUsagerVendeur, this.db, null, true).Prenom;
            siteWeb = compagnieInfo.SiteWeb;
            // Centred header and footer lines fit in printWidth minus 20 or 25. On the web point
            // of sale, printWidth is the address width rounded up; for example, 212.3 gives 213.
            // Product and total columns keep their fixed x positions.
            printWidth = e.PageBounds.Width;
            if(webpos)
                printWidth = (int)Math.Ceiling(Convert.ToDouble(g.MeasureString(adrSociete, fnt).Width));



            g.DrawString(nomSociete.ToUpper(), fnt, blk, new Rectangle(xleftmargin, y, printWidth - 25, fnt.Height), formatCentre);
            y += fnt.Height;
            g.DrawString(adrSociete, fnt, blk, new Rectangle(xleftmargin, y, printWidth - 25, fnt.Height), formatCentre);
            y += fnt.Height;
            g.DrawString("Téléphone/Phone : " + telSociete, fnt, blk, new Rectangle(xleftmargin, y, printWidth - 25, fnt.Height), formatCentre);
            y += fnt.Height;
            g.DrawString(emailSociete, fnt, blk, new Rectangle(xleftmargin, y, printWidth - 25, fnt.Height), formatCentre);
            y += fnt.Height;
            g.DrawString(siteWeb, fnt, blk, new Rectangle(xleftmargin, y, printWidth - 25, fnt.Height), formatCentre);
            y += fnt.Height* 2;

            g.FillRectangle(blk, new Rectangle(xleftmargin, y, 195, fntb.Height));
            g.DrawString("DATE", fntb, wht, new Rectangle(xleftmargin, y, 60, fntb.Height));
            g.DrawString(DateTime.Now.ToString(), fntb, wht, new Rectangle(52 + xleftmargin, y, 138, fntb.Height));

            y += fnt.Height* 2;
            // The invoice number heads the receipt and is drawn again as the barcode.
            Transaction.Facture fact = gd.GetFacturation.GetFactureParId(idFacture, db, null);
            g.DrawString("FACTURE/INVOICE      # " + fact.Numero, fntb, blk, new Rectangle(xleftmargin, y, e.PageBounds.Width, fntb.Height));
            y += fnt.Height * 2;

            //Products

            foreach (Transaction.Detail pw in gd.GetFacturation.GetLstDetailParFacture(fact.IdFacture, db, null))
            {
                String desc = pw.Description;

                if (!String.IsNullOrWhiteSpace(desc))
                {
                    string descSuite = string.Empty;
                    Stock st = null;
                    Produit prod = null;

                    if (pw.IdStock.HasValue && pw.IdStock.Value > 0)
                        st = gd.GetStock.GetStockParId(pw.IdStock.Value, this.db, null);

                    if (pw.IdProduit.HasValue && pw.IdProduit.Value > 0)
                        prod = gd.GetProduit.GetProduitParId(pw.IdProduit.Value, this.db, null);

                    // A note is appended on its own line under the description.
                    descSuite = pw.Description;

                    if (!String.IsNullOrWhiteSpace(pw.Note))
                        descSuite += Environment.NewLine + "NOTE: " + pw.Note;

                    SizeF msrSize = g.MeasureString(descSuite, fnt);
                    if (!String.IsNullOrWhiteSpace(pw.Note))
                        msrSize = g.MeasureString(descSuite + "NOTE: " + pw.Note, fnt);

                    // The description column is 115 wide at the left; the numbers sit to its
                    // right.
                    RectangleF rectDesc = new RectangleF(e.PageBounds.Left + xleftmargin, y, 115, fnt.Height);
                    string uom = string.Empty;

                    Mesure m = null;
                    // The unit code, when its lookup succeeds, follows the quantity, for example
                    // "2 kg".
                    if (pw.IdUniteMesure.HasValue && pw.IdUniteMesure.Value > 0)
                        m = gd.GetUniteVente.GetMesureParId(pw.IdUniteMesure.Value, this.db, null);

                    if (m != null)
                        uom = m.Code;

                    // A missing quantity, price or discount counts as 0.
                    decimal qte = pw.QteVendue.HasValue ? pw.QteVendue.Value : 0;
                    decimal prix = pw.Prix.HasValue ? pw.Prix.Value : 0;
                    decimal esc = pw.Escompte.HasValue ? pw.Escompte.Value : 0;
                    // The discount is a fraction, and the unit price is rounded before
                    // multiplying. Price 19.99 with discount 0.15 gives 19.99 − 2.9985 = 16.9915,
                    // rounded to 16.99; for quantity 3, the line total is 50.97.
                    decimal totalLigne = Math.Round(qte * Math.Round(prix - (prix * esc), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);

                    // The numbers are drawn at the current y before the wrap loop moves y, so they
                    // line up with the first line of the description. The price column shows the
                    // price before discount.
                    g.DrawString(string.Format("{0} {1}", Methodes.DecimalToString(qte), uom), fntConv, blk, new Rectangle(100 + xleftmargin, y, 59, fnt.Height), formatDroite);
                    g.DrawString(string.Format("{0}", prix.ToString("C")), fntConv, blk, new Rectangle(156 + xleftmargin, y, 60, fnt.Height), formatDroite);
                    g.DrawString(string.Format("{0}", totalLigne.ToString("C")), fntConv, blk, new Rectangle(200 + xleftmargin, y, 73, fnt.Height), formatDroite);

                    // Same width-subtraction estimate as on the coupon: each overflow of the 115
                    // column adds one line to the box and to y.
                    while (msrSize.Width > rectDesc.Width)
                    {
                        msrSize.Width -= rectDesc.Width;
                        rectDesc.Height += fnt.Height; //Agrandi la box

                        y += fnt.Height;
                    }
                    g.DrawString(descSuite, fntConv, blk, rectDesc);
                    y += fnt.Height;
                    y += 5; //laisser 5 espaces entre chaque produits
                }
            }

            #region Totaux
            //Calcul des totaux
            
            MySqlConnection con = new MySqlConnection(Util.GetConnectionString(db, true, null));
            MySqlCommand cmd = new MySqlCommand();
            cmd.Connection = con;

            GetDatabase.StructTotaux tots = new GetDatabase.StructTotaux();

            // The amounts and tax labels stored on the invoice are used; the transaction's
            // computed totals are used only when no invoice object exists.
            if (fact != null)
            {
                tots = new GetDatabase.StructTotaux(fact.SousTotal, fact.Taxe1, fact.Taxe2, fact.LibelleTaxe1, fact.LibelleTaxe2);
            }
            else
                tots = gd.GetFacturation.GetTotaux(this.transac.IdTransaction, this.db, null);

            y += fnt.Height;

            g.DrawString("SOUS-TOTAL/SUBTOTAL", fnt, blk, new Rectangle(xleftmargin, y, e.PageBounds.Width, fnt.Height));
            g.DrawString(tots.soustotal.ToString("C2"), fnt, blk, new Rectangle(200 + xleftmargin, y, 73, fnt.Height), formatDroite);

            y += fnt.Height;
            g.DrawString(tots.libelleTaxe1.ToUpper(), fnt, blk, new Rectangle(xleftmargin, y, e.PageBounds.Width, fnt.Height));
            g.DrawString(tots.taxe1.ToString("C2"), fnt, blk, new Rectangle(200 + xleftmargin, y, 73, fnt.Height), formatDroite);

            y += fnt.Height;
            g.DrawString(tots.libelleTaxe2.ToUpper(), fnt, blk, new Rectangle(xleftmargin, y, e.PageBounds.Width, fnt.Height));
            g.DrawString(tots.taxe2.ToString("C2"), fnt, blk, new Rectangle(200 + xleftmargin, y, 73, fnt.Height), formatDroite);

            y += fnt.Height;
            // Total is the sum of the three amounts shown above it; for example, 50.97 + 2.55 +
            // 5.08 prints 58.60.
            decimal total = tots.soustotal + tots.taxe1 + tots.taxe2;
            g.DrawString("TOTAL", fnt, blk, new Rectangle(xleftmargin, y, e.PageBounds.Width, fnt.Height));
            g.DrawString(total.ToString("C"), fntb, blk, new Rectangle(200 + xleftmargin, y, 73, fntb.Height), formatDroite);

            y += fnt.Height * 2;

            // One row per payment recorded on the invoice; the mode name is left out when its
            // lookup returns null.
            foreach (Transaction.Paiement pmtcli in gd.GetPaiementClient.GetLstPaiementsParFacture(fact.IdFacture, db, null))
            {
                Comptabilite.ModePaiement mode = gd.GetModePaiement.GetModePaiementParId(pmtcli.IdModePaiement, this.db, null);
                if(mode != null)
                    g.DrawString(string.Format("PMT\t{0}", mode.Nom), fnt, blk, new Rectangle(xleftmargin, y, 220, fnt.Height));

                g.DrawString(pmtcli.Montant.ToString("C2"), fnt, blk, new Rectangle(200 + xleftmargin, y, 73, fnt.Height), formatDroite);
                y += fnt.Height;
            }

            // Cash and change lines appear only when change is above zero; exact payments show
            // neither.
            if (this.mtnremis > 0)
            {
                y += fnt.Height;
                g.DrawString("ARGENT / MONEY", fnt, blk, new Rectangle(xleftmargin, y, 220, fnt.Height));
                g.DrawString(mtnrecu.ToString("C2"), fnt, blk, new Rectangle(200 + xleftmargin, y, 73, fnt.Height), formatDroite);
                y += fnt.Height;

                g.DrawString("REMISE / REFUND", fnt, blk, new Rectangle(xleftmargin, y, 220, fnt.Height));
                g.DrawString(mtnremis.ToString("C2"), fnt, blk, new Rectangle(200 + xleftmargin, y, 73, fnt.Height), formatDroite);
                y += fnt.Height;
            }
            y += fnt.Height * 2;
            // Registration numbers from the parameters, labelled with the invoice's own tax
            // labels.
            g.DrawString(tots.libelleTaxe1 + " #" + param.NumeroTPS, fnt, blk, new Rectangle(xleftmargin, y, printWidth - 20, fnt.Height), formatCentre);

            y += fnt.Height;

            g.DrawString(tots.libelleTaxe2 + " #" + param.NumeroTVQ, fnt, blk, new Rectangle(xleftmargin, y, printWidth - 20, fnt.Height), formatCentre);

            y += fnt.Height * 2;
            g.DrawString("VENDEUR/SALESPERSON: " + vendeur, fnt, blk, new Rectangle(xleftmargin, y, printWidth - 20, fnt.Height), formatCentre);

            y += fnt.Height * 2;
            g.DrawString("".PadLeft(40, '*'), fnt, blk, new Rectangle(xleftmargin, y, printWidth - 20, fnt.Height), formatCentre);
            y += fnt.Height;

            // Same bilingual title block as on the coupon, centred in printWidth.
            if (this.transac.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente)
            {
                g.DrawString("BON DE VENTE", fnt, blk, new Rectangle(xleftmargin, y, printWidth - 20, fnt.Height), formatCentre);
                y += fnt.Height;
                g.DrawString("PURCHASE AGREEMENT", fnt, blk, new Rectangle(xleftmargin, y, printWidth - 20, fnt.Height), formatCentre);
            }
            else if (this.transac.TypeTransaction == Transaction.TypeDeTransaction.facture || this.transac.TypeTransaction == Transaction.TypeDeTransaction.factureDirecte)
            {
                g.DrawString("FACTURE", fnt, blk, new Rectangle(xleftmargin, y, printWidth - 20, fnt.Height), formatCentre);
                y += fnt.Height;
                g.DrawString("INVOICE", fnt, blk, new Rectangle(xleftmargin, y, printWidth - 20, fnt.Height), formatCentre);
            }
            y += fnt.Height;
            g.DrawString("".PadLeft(40, '*'), fnt, blk, new Rectangle(xleftmargin, y, printWidth - 20, fnt.Height), formatCentre);
            #endregion

            PrivateFontCollection pfc = new PrivateFontCollection();
            FontFamily ff = LoadFontFamily(AppDomain.CurrentDomain.BaseDirectory + "params\\FREE3OF9.TTF", out pfc);
            Font church40B = new Font(ff, 48);

            y += fnt.Height * 2;
            // Invoice number framed by asterisks for the barcode font.
            g.DrawString("*" + fact.Numero + "*", church40B, blk, new Rectangle(xleftmargin, y, printWidth - 20, church40B.Height), formatCentre);
            
        }



        private void ImprimerRecuEchantillon(PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            Font fnt = new Font("Segoe UI", 9);
            Font fntb = new Font("Segoe UI", 9, FontStyle.Bold);
            Font fnti = new Font("Segoe UI", 8, FontStyle.Italic);
            Font fntConv = new Font("Segoe UI", 8);
            SolidBrush blk = new SolidBrush(Color.Black);
            SolidBrush wht = new SolidBrush(Color.White);

            StringFormat formatDroite = new StringFormat();
            formatDroite.Alignment = StringAlignment.Far;
            StringFormat formatCentre = new StringFormat();
            formatCentre.Alignment = StringAlignment.Center;
            bool mformat = false;
            int y = 0;

            // This first connection serves only the header data and is closed before drawing
            // starts.
            GetDatabase2 gd = new GetDatabase2();
            Connexion cnx = new Connexion(db);
            cnx.MySqlCommande.Connection.Open();
            MySqlCommand cmd = cnx.MySqlCommande;

            List<Succursale> succursales = gd.GetSuccursale.GetLstSuccursales(cmd, false);
            // Uses the first branch whose numero is above zero, or else the first branch listed.
            // With no branches, the header fields stay empty.
            Succursale succ = succursales.Find(s => s.numero > 0) ?? (succursales.Count > 0 ? succursales[0] : null);
            Parametre.InfoCompagnie Compagnie = new Parametre.InfoCompagnie(cmd);

            formatCentre.Alignment = StringAlignment.Center;
            
            String nomSociete = succ != null ? succ.nom : string.Empty;
            String adrSociete = succ != null ? succ.adresse : string.Empty;
            String telSociete = succ != null ? Methodes.formatTelephone(succ.telephone, ref mformat) : string.Empty;
            String siteWeb = succ != null ? succ.SiteWeb : string.Empty;
            Parametre param = new Parametre(cmd);
            // This setting replaces the branch name with the company name.
            if (param.ImpNomSociete)
                nomSociete = Compagnie.Nom;

            cnx.MySqlCommande.Connection.Close();
            cnx.Dispose();

            g.DrawString(nomSociete.ToUpper(), fnt, blk, new Rectangle(0, y, e.PageBounds.Width - 25, fnt.Height), formatCentre);
            y += fnt.Height;
            g.DrawString(adrSociete, fnt, blk, new Rectangle(0, y, e.PageBounds.Width - 25, fnt.Height), formatCentre);
            y += fnt.Height;
            g.DrawString("Téléphone/Phone : " + telSociete, fnt, blk, new Rectangle(0, y, e.PageBounds.Width - 25, fnt.Height), formatCentre);
            // Two advances leave a blank line between the phone and the web site.
            y += fnt.Height;
            y += fnt.Height;
            g.DrawString(siteWeb, fnt, blk, new Rectangle(0, y, e.PageBounds.Width - 25, fnt.Height), formatCentre);

            y += fnt.Height * 2;

            g.FillRectangle(blk, new Rectangle(0, y, 195, fntb.Height));
            g.DrawString("DATE", fntb, wht, new Rectangle(0, y, 60, fntb.Height));
            g.DrawString(DateTime.Now.ToString(), fntb, wht, new Rectangle(52, y, 138, fntb.Height));

            y += fnt.Height * 2;
            // The sample's id is both its printed number and its barcode.
            g.DrawString("ÉCHANTILLON/SAMPLE      # " + echantillon.IdEchantillon.ToString(), fntb, blk, new Rectangle(0, y, e.PageBounds.Width, fntb.Height));
            y += fnt.Height * 2;

            GetDatabase2 gdDetail = new GetDatabase2();
            // A second connection serves the product list, deposit, refunds and payment modes, and
            // is closed at the very end.
            Connexion cnxDetail = new Connexion(db);
            cnxDetail.MySqlCommande.Connection.Open();
            MySqlCommand cmdDetail = cnxDetail.MySqlCommande;

            // Only descriptions are listed, each wrapped into the 115 column; samples print no
            // quantities or prices.
            foreach (Echantillons.Detail pw in gdDetail.GetEchantillon.GetLstProduitsParEchantillon(cmdDetail, echantillon.IdEchantillon))
            {
                String desc = pw.Produit;
                RectangleF rectDesc = new RectangleF(e.PageBounds.Left, y, 115, fnt.Height);
                SizeF msrSize = g.MeasureString(desc, fnt);

                while (msrSize.Width > rectDesc.Width)
                {
                    msrSize.Width -= rectDesc.Width;
                    rectDesc.Height += fnt.Height; //Agrandi la box
                    y += fnt.Height;
                }

                g.DrawString(desc, fntConv, blk, rectDesc);
                y += fnt.Height;
            }
            //DÉPÓT

            y += fnt.Height;
            
            // The deposit block appears only when Depot is nonzero. The amount comes from the
            // sample, and the date and mode come from the deposit record when one exists; without
            // one, a plain label prints.
            if (this.echantillon.Depot != 0)
            {
                g.DrawString(echantillon.Depot.ToString("C2"), fnt, blk, new Rectangle(200, y, 73, fnt.Height), formatDroite);
                
                Echantillons.Paiement depot = gdDetail.GetEchantillon.GetDepot(cmdDetail, this.echantillon.IdEchantillon);
                if (depot != null)
                {
                    g.DrawString(string.Format("DÉPÔT/DEPOSIT ({0})", depot.Date.ToShortDateString()), fnt, blk, new Rectangle(0, y, e.PageBounds.Width, fnt.Height));

                    Comptabilite.ModePaiement mode = gdDetail.GetModePaiement.GetModePaiementParId(cmdDetail, depot.IdModePaiement);
                    if (mode != null)
                    {
                        y += fnt.Height;
                        g.DrawString(mode.Nom, fnti, blk, new Rectangle(0, y, e.PageBounds.Width, fnti.Height));
                        y += fnt.Height;
                    }
                }
                else
                    g.DrawString("DÉPÔT/DEPOSIT", fnt, blk, new Rectangle(0, y, e.PageBounds.Width, fnt.Height));
                
            }
            y += fnt.Height;

            //ret/REFUND
            List<Echantillons.Paiement> remboursements = new List<Echantillons.Paiement>();

            // The parameter is added to the shared command and has to be cleared after the read,
            // or later calls on cmdDetail would carry it along.
            cmdDetail.Parameters.Add("@idechanR", MySqlDbType.Int32).Value = echantillon.IdEchantillon;
            // Refunds are the sample's payment rows with a negative amount.
            cmdDetail.CommandText = "SELECT * FROM echantillons_paiement WHERE montant < 0 AND idechantillons = @idechanR;";

            MySqlDataReader remRead = cmdDetail.ExecuteReader();
            while (remRead.Read())
            {
                // Columns are read by position, so this depends on the order of columns that
                // SELECT * returns. Smallint flags become true when nonzero.
                Echantillons.Paiement remboursement = new Echantillons.Paiement(remRead.GetInt32(0), remRead.GetInt32(1), remRead.GetDateTime(2), remRead.GetInt32(3), remRead.GetDecimal(4), remRead.GetInt32(5), Convert.ToBoolean(remRead.GetInt16(6)), remRead.GetString(7), remRead.GetInt32(8), remRead.GetInt32(9), remRead.GetInt32(10),
                    Convert.ToBoolean(remRead.GetInt16(11)), Convert.ToBoolean(remRead.GetInt16(12)));
                // Columns 13 and 14 may be NULL and are set only when present.
                if (!remRead.IsDBNull(13))
                {
                    remboursement.IdTerminalPaiement = remRead.GetInt32(13);
                }
                if (!remRead.IsDBNull(14))
                {
                    remboursement.RefIdTerminalPaiement = remRead.GetString(14);
                }

                remboursements.Add(remboursement);
            }
            // The reader has to be disposed before cmdDetail runs the payment-mode lookups below,
            // because a connection allows only one open reader.
            remRead.Dispose();
            cmdDetail.Parameters.Clear();
            // Refund rows take priority; each prints its date and its absolute amount, so −25.00
            // shows as 25.00 in currency. Only without rows does a nonzero MtnRemis print a single
            // undated refund line.
            if (remboursements.Count > 0)
            {
                foreach (Echantillons.Paiement rem in remboursements)
                {
                    g.DrawString(string.Format("REMBOURSEMENT/REFUND ({0})", rem.Date.ToShortDateString()), fnt, blk, new Rectangle(0, y, e.PageBounds.Width, fnt.Height));
                    g.DrawString(Math.Abs(rem.Montant).ToString("C"), fnt, blk, new Rectangle(200, y, 73, fnt.Height), formatDroite);
                    Comptabilite.ModePaiement mode = gdDetail.GetModePaiement.GetModePaiementParId(cmdDetail, rem.IdModePaiement);
                    if (mode != null)
                    {
                        y += fnt.Height;
                        g.DrawString(mode.Nom, fnti, blk, new Rectangle(0, y, e.PageBounds.Width, fnti.Height));
                        y += fnt.Height;
                    }

                }
            }
            else if (echantillon.MtnRemis != 0)
            {
                g.DrawString("REMBOURSEMENT/REFUND", fnt, blk, new Rectangle(0, y, e.PageBounds.Width, fnt.Height));
                g.DrawString(echantillon.MtnRemis.ToString("C"), fnt, blk, new Rectangle(200, y, 73, fnt.Height), formatDroite);
                y += fnt.Height;
            }

            y += fnt.Height;
            g.DrawString("".PadLeft(40, '*'), fnt, blk, new Rectangle(0, y, e.PageBounds.Width - 20, fnt.Height), formatCentre);

            y += fnt.Height;
            g.DrawString("ÉCHANTILLON", fnt, blk, new Rectangle(0, y, e.PageBounds.Width - 20, fnt.Height), formatCentre);
            y += fnt.Height;
            g.DrawString("SAMPLE", fnt, blk, new Rectangle(0, y, e.PageBounds.Width - 20, fnt.Height), formatCentre);
            y += fnt.Height;
            g.DrawString("".PadLeft(40, '*'), fnt, blk, new Rectangle(0, y, e.PageBounds.Width - 20, fnt.Height), formatCentre);

            PrivateFontCollection pfc = new PrivateFontCollection();
            FontFamily ff = LoadFontFamily(AppDomain.CurrentDomain.BaseDirectory + "params\\FREE3OF9.TTF", out pfc);
            Font church40B = new Font(ff, 48);

            y += fnt.Height * 2;
            // Sample id framed by asterisks for the barcode font.
            g.DrawString("*" + echantillon.IdEchantillon.ToString() + "*", church40B, blk, new Rectangle(0, y, e.PageBounds.Width - 20, church40B.Height), formatCentre);

            cnxDetail.MySqlCommande.Connection.Close();
            cnxDetail.Dispose();
        }


        /// <summary>
        /// Loads the font file into a new private collection and returns the first family it holds.
        /// The collection is handed back through fontCollection so the caller keeps it.
        /// </summary>
        private FontFamily LoadFontFamily(string fileName, out PrivateFontCollection fontCollection)
        {
            fontCollection = new PrivateFontCollection();
            fontCollection.AddFontFile(fileName);
            // Sous Mono (libgdiplus avec Pango), une police d'une collection privée n'a pas de métriques : on prend la même
            // police installée sous son nom (scripts/services.sh l'installe).
            if (System.Type.GetType("Mono.Runtime") != null)
                return new FontFamily(fontCollection.Families[0].Name);

            // Outside Mono, the family from the private collection is used directly.
            return fontCollection.Families[0];
        }

        /// <summary>
        /// Layout kinds that OnPrintPage dispatches on.
        /// </summary>
        public enum Type
        {
            /// <summary>
            /// Cash-desk coupon for a transaction: client details, balance due and payments.
            /// </summary>
            couponCaisse,
            /// <summary>
            /// Invoice receipt: header, invoice lines, totals, payments and change.
            /// </summary>
            recu,
            /// <summary>
            /// Sample receipt: products, deposit and refunds.
            /// </summary>
            recuEchantillon
        }
    }
}
