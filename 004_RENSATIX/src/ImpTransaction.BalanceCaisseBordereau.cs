/*
 * Prints a bilingual cash deposit slip for one cash balance onto a single print page, as part of a
 * class that derives from PrintDocument. It reads the class fields balance and
 * toutesLesSuccursales, so both must be set before the page is printed. The right column holds the
 * date, account identity, a cash count by denomination with a separate amount column, the totals,
 * and then a signature line. The left column lists the cheques, padded with empty ruled rows. The
 * cheques are fetched by date when toutesLesSuccursales is true and by balance id otherwise, and
 * that query runs three times per page. The file also declares the LivLoc holder and the AppelePar
 * enum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using RENSATIX.Entites;
using RENSATIX.Comptabilite;
using DevExpress.XtraReports.UI;
using DevExpress.DataProcessing;
using ClosedXML.Excel;
using DevExpress.XtraPrinting;

namespace RENSATIX
{
    public partial class ImpTransaction : System.Drawing.Printing.PrintDocument
    {
        /// <summary>
        /// Draws at fixed coordinates with no measuring and no page break. The method sets offsetY,
        /// draws a block, then moves back to an earlier y to fill a second column, so the order of
        /// the passes decides which y each block starts from.
        /// </summary>
        public void DetailBalanceCaisseBordereau(PrintPageEventArgs ev)
        {

            Graphics g = ev.Graphics;

            // fontHeaderBold never draws text. Its height is only used as the row pitch for
            // denomination rows, while most other advances use fontFooter.Height even under bold
            // header text.
            Font fontHeaderBold = new Font("Segoe UI", 9);
            Font fontBody = new Font("Segoe UI", 7);
            Font fontFooter = new Font("Segoe UI", 8);
            Font fontHeader = new Font("Segoe UI", 8, FontStyle.Bold);


            SolidBrush drawBrush = new SolidBrush(Color.Black);
            Pen pen = new Pen(Color.LightGray);
            Pen blackpen = new Pen(Color.Black);

            // Right-aligned strings end at the right edge of their rectangle. For example, a label
            // box at x 450 with width 100 ends at x 550, and the amount box at x 600 ends at x
            // 700.
            StringFormat right = new StringFormat() { Alignment = StringAlignment.Far };
            StringFormat center = new StringFormat() { Alignment = StringAlignment.Center };

            // The top of the right column. The left column later resets to this same value 155 so
            // that both columns start level.
            int offsetY = 155;


            g.DrawString("Date (A-M-J)/(Y-M-D)", fontHeader, drawBrush, new Rectangle(450, offsetY, 340, fontHeader.Height));
            offsetY += fontFooter.Height;
            g.DrawString(balance.Date.ToShortDateString(), fontFooter, drawBrush, new Rectangle(450, offsetY, 340, fontFooter.Height));
            offsetY += fontFooter.Height;

            string folio = "";
            string nommembre = "";
            string numIdcaisse = "";
            string nomCaisseMembre = "";
            // Selects where the identity lines come from. In the all-branches mode they come from
            // the active branch; otherwise they come from the balance record itself.
            if (toutesLesSuccursales)
            {
                folio = Singleton.GetInstance.SuccursaleActive.folio;
                nommembre = Singleton.GetInstance.SuccursaleActive.nomMembre;
                numIdcaisse = Singleton.GetInstance.SuccursaleActive.numIdCaisse;
                nomCaisseMembre = Singleton.GetInstance.SuccursaleActive.nomCaisseMembre;

            }
            else
            {
                folio = balance.Folio;
                nommembre = balance.NomMembre;
                numIdcaisse = balance.NumIdCaisse;
                nomCaisseMembre = balance.NomCaisseMembre;

            }

            g.DrawString("Numéro de compte / Account number", fontHeader, drawBrush, new Rectangle(450, offsetY, 340, fontHeader.Height));
            offsetY += fontFooter.Height;
            g.DrawString(folio, fontFooter, drawBrush, new Rectangle(450, offsetY, 340, fontFooter.Height));
            offsetY += fontFooter.Height;

            g.DrawString("Nom du titulaire du compte / Name of the account holder", fontHeader, drawBrush, new Rectangle(450, offsetY, 340, fontHeader.Height));
            offsetY += fontFooter.Height;
            g.DrawString(nommembre, fontFooter, drawBrush, new Rectangle(450, offsetY, 340, fontFooter.Height));
            offsetY += fontFooter.Height;

            g.DrawString("N° d'identification de l'institution financière /", fontHeader, drawBrush, new Rectangle(450, offsetY, 340, fontHeader.Height));
            offsetY += fontFooter.Height;
            g.DrawString("Financial institution identification number", fontHeader, drawBrush, new Rectangle(450, offsetY, 340, fontHeader.Height));
            offsetY += fontFooter.Height;

            g.DrawString(numIdcaisse, fontFooter, drawBrush, new Rectangle(450, offsetY, 340, fontFooter.Height));
            offsetY += fontFooter.Height;

            g.DrawString("Nom de l'institution financière / Financial institution name", fontHeader, drawBrush, new Rectangle(450, offsetY, 340, fontHeader.Height));
            offsetY += fontFooter.Height;

            g.DrawString(nomCaisseMembre, fontFooter, drawBrush, new Rectangle(450, offsetY, 340, fontFooter.Height));
            // Leaves a five-line gap between the identity block and the cash section.
            offsetY += fontFooter.Height * 5;

            // An anchor row. The label column at x 450 and the amount column at x 600 both draw
            // their two heading lines from this y.
            var ensableOffSetY = offsetY;

            //Espèces/Cash
            offsetY = ensableOffSetY;
            g.DrawString("Espèces", fontHeader, drawBrush, new Rectangle(450, offsetY, 100, fontHeader.Height), right);
            offsetY += fontFooter.Height;
            g.DrawString("Cash", fontHeader, drawBrush, new Rectangle(450, offsetY, 100, fontHeader.Height), right);

            offsetY = ensableOffSetY;
            g.DrawString("Montant", fontHeader, drawBrush, new Rectangle(600, offsetY, 100, fontHeader.Height), right);
            offsetY += fontFooter.Height;
            g.DrawString("Montant", fontHeader, drawBrush, new Rectangle(600, offsetY, 100, fontHeader.Height), right);


            offsetY = ensableOffSetY;

            int s5 = 0;
            int s10 = 0;
            int s25 = 0;
            int s50 = 0;
            int d1 = 0;
            int d2 = 0;
            int d5 = 0;
            int d10 = 0;
            int d20 = 0;
            int d50 = 0;
            int d100 = 0;

            s5 = balance.Sous5;
            s10 = balance.Sous10;
            s25 = balance.Sous25;
            s50 = balance.Sous50;
            d1 = balance.Dollard1;
            d2 = balance.Dollard2;
            d5 = balance.Dollard5;
            d10 = balance.Dollard10;
            d20 = balance.Dollard20;
            d50 = balance.Dollard50;
            d100 = balance.Dollard100;


            // Coins and the $1 and $2 counts are grouped into one "coin" amount. For example,
            // Sous25 = 4, Dollard1 = 3 and Dollard2 = 1 give 1.00 + 3 + 2 = 6.00.
            double sousPrix = s5 * 0.05 + s10 * 0.10 + s25 * 0.25 + s50 * 0.50 + d1 * 1 + d2 * 2;
            // Adds the bills to the coin total. Continuing the example, Dollard20 = 2 gives 6.00 +
            // 40 = 46.00. The arithmetic is done in double.
            double espece = sousPrix + d5 * 5 + d10 * 10 + d20 * 20 + d50 * 50 + d100 * 100;

            // The cheque total is summed in decimal from the same query that later supplies the
            // cheque rows.
            decimal cheque = 0;
            if (toutesLesSuccursales)
                cheque = DetailBalance.getListeDetailBalanceCheques(balance.Date).Sum(x => x.Montant);
            else
                cheque = DetailBalance.getListeDetailBalanceCheques(balance.id).Sum(x => x.Montant);
            // Saves the row of the heading anchor so that the amount column can be drawn in a
            // second pass that lines up with the count labels.
            int currentoffSetY = offsetY;

            offsetY += fontFooter.Height * 2;

            // Each row shows "count X denomination" and has a light grey rule at the top of the
            // row, from x 450 to 750.
            g.DrawString((d5).ToString() + " X 5$", fontFooter, drawBrush, new Rectangle(450, offsetY, 100, fontFooter.Height), right);
            g.DrawLine(pen, 450, offsetY, 750, offsetY);
            offsetY += fontHeaderBold.Height;
            g.DrawString((d10).ToString() + " X 10$", fontFooter, drawBrush, new Rectangle(450, offsetY, 100, fontFooter.Height), right);
            g.DrawLine(pen, 450, offsetY, 750, offsetY);
            offsetY += fontHeaderBold.Height;
            g.DrawString((d20).ToString() + " X 20$", fontFooter, drawBrush, new Rectangle(450, offsetY, 100, fontFooter.Height), right);
            g.DrawLine(pen, 450, offsetY, 750, offsetY);
            offsetY += fontHeaderBold.Height;
            g.DrawString((d50).ToString() + " X 50$", fontFooter, drawBrush, new Rectangle(450, offsetY, 100, fontFooter.Height), right);
            g.DrawLine(pen, 450, offsetY, 750, offsetY);
            offsetY += fontHeaderBold.Height;
            g.DrawString((d100).ToString() + " X 100$", fontFooter, drawBrush, new Rectangle(450, offsetY, 100, fontFooter.Height), right);
            g.DrawLine(pen, 450, offsetY, 750, offsetY);
            offsetY += fontHeaderBold.Height;
            // This row stands for sousPrix, the coins plus the $1 and $2 counts. Its amount is
            // drawn in the second pass.
            g.DrawString("Monnaie/Coin", fontFooter, drawBrush, new Rectangle(450, offsetY, 100, fontFooter.Height), right);
            g.DrawLine(pen, 450, offsetY, 750, offsetY);


            // The totals sit 15 row pitches below the coin row.
            offsetY += fontHeaderBold.Height * 15;
            g.DrawString("TOTAL ESPÈCES/COIN: ", fontHeader, drawBrush, new Rectangle(416, offsetY, 150, fontHeader.Height), right);
            g.DrawString(Methodes.champDouble(espece).ToString("C"), fontHeader, drawBrush, new Rectangle(591, offsetY, 125, fontHeader.Height), right);
            offsetY += fontHeaderBold.Height;
            g.DrawString("TOTAL EFFETS/ITEMS: ", fontHeader, drawBrush, new Rectangle(416, offsetY, 150, fontHeader.Height), right);
            g.DrawString(Methodes.champDouble(cheque).ToString("C"), fontHeader, drawBrush, new Rectangle(591, offsetY, 125, fontHeader.Height), right);
            offsetY += fontHeaderBold.Height;
            g.DrawString("DÉPÔT NET/NET DEPOSIT: ", fontHeader, drawBrush, new Rectangle(416, offsetY, 150, fontHeader.Height), right);
            // The net deposit is cheques plus cash, with cash converted to decimal. For example,
            // 46.00 cash plus 120.50 in cheques prints as 166.50, in the current culture's
            // currency format.
            g.DrawString((cheque + Convert.ToDecimal(espece)).ToString("C"), fontHeader, drawBrush, new Rectangle(591, offsetY, 125, fontHeader.Height), right);



            // Returns to the first denomination row for the amount column.
            offsetY = currentoffSetY + fontFooter.Height * 2;

            // Each amount is count × denomination as an int. For example, Dollard10 = 3 prints 30
            // with two decimals.
            g.DrawString((d5 * 5).ToString("C2"), fontFooter, drawBrush, new Rectangle(600, offsetY, 100, fontFooter.Height), right);
            offsetY += fontHeaderBold.Height;
            g.DrawString((d10 * 10).ToString("C2"), fontFooter, drawBrush, new Rectangle(600, offsetY, 100, fontFooter.Height), right);
            offsetY += fontHeaderBold.Height;
            g.DrawString((d20 * 20).ToString("C2"), fontFooter, drawBrush, new Rectangle(600, offsetY, 100, fontFooter.Height), right);
            offsetY += fontHeaderBold.Height;
            g.DrawString((d50 * 50).ToString("C2"), fontFooter, drawBrush, new Rectangle(600, offsetY, 100, fontFooter.Height), right);
            offsetY += fontHeaderBold.Height;
            g.DrawString((d100 * 100).ToString("C2"), fontFooter, drawBrush, new Rectangle(600, offsetY, 100, fontFooter.Height), right);
            offsetY += fontHeaderBold.Height;
            g.DrawString((sousPrix).ToString("C2"), fontFooter, drawBrush, new Rectangle(600, offsetY, 100, fontFooter.Height), right);

            // The cheque count fixes how many empty padding rows the left list needs.
            int nbrCheques=0;
            if (toutesLesSuccursales)
                nbrCheques = DetailBalance.getListeDetailBalanceCheques(balance.Date).Count();
            else
                nbrCheques = DetailBalance.getListeDetailBalanceCheques(balance.id).Count();

            // The left column starts at the same top as the identity block.
            offsetY = 155;
            g.DrawString("Effets: Chèques, coupons, etc.", fontHeader, drawBrush, new Rectangle(50, offsetY, 200, fontHeader.Height), center);
            offsetY += fontFooter.Height;
            g.DrawString("Items: Cheques, coupons, etc.", fontHeader, drawBrush, new Rectangle(50, offsetY, 200, fontHeader.Height), center);

            offsetY = 155;
            g.DrawString("Montant", fontHeader, drawBrush, new Rectangle(280, offsetY, 80, fontHeader.Height), center);
            offsetY += fontFooter.Height;
            g.DrawString("Amount", fontHeader, drawBrush, new Rectangle(280, offsetY, 80, fontHeader.Height), center);
            // A vertical separator at x 280 runs 54 footer-line heights down from the top,
            // dividing the description column from the amount column.
            g.DrawLine(pen, 280, 155, 280, 155 + fontFooter.Height * 54);


            offsetY += fontFooter.Height * 2;
            // Fetches the cheque list a third time, with the same date-or-id choice as above, in
            // order to draw the rows.
            List<DetailBalance> listeDetailBalanceCheques = new List<DetailBalance>();
            if (toutesLesSuccursales)
            {
                listeDetailBalanceCheques = DetailBalance.getListeDetailBalanceCheques(balance.Date);
            }
            else
                listeDetailBalanceCheques = DetailBalance.getListeDetailBalanceCheques(balance.id);
            foreach (DetailBalance detailCheque in listeDetailBalanceCheques)
            {
                // An idClient of 0 means there is no client, and an empty string is drawn so the
                // row keeps only its amount. Otherwise the client is looked up once per cheque.
                if (detailCheque.idClient != 0)
                {
                    Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(detailCheque.idClient);
                    // Shows the client number, then the name in lower case. Companies show only
                    // Nom; other clients show Prenom followed by Nom.
                    g.DrawString(client.Numero + " " + ((client.TypeDeClient == Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom)).ToLower(), fontBody, drawBrush, new Rectangle(50, offsetY, 230, fontBody.Height));
                }
                else
                {
                    g.DrawString("", fontFooter, drawBrush, new Rectangle(50, offsetY, 200, fontFooter.Height));
                }

                // The amount is right-aligned in the 80-wide box at x 280. The grey rule at the
                // top of the row spans both columns, from 50 to 360.
                g.DrawString(Methodes.champDouble(detailCheque.Montant).ToString("C2"), fontFooter, drawBrush, new Rectangle(280, offsetY, 80, fontFooter.Height), right);
                g.DrawLine(pen, 50, offsetY, 360, offsetY);
                offsetY += fontFooter.Height;
            }
            // Pads the list to 52 rows in total. For example, 7 cheques get 45 empty rows, so the
            // net amount lands at the same y. With 52 or more cheques this loop adds nothing and
            // the net amount follows the last cheque.
            for (int i = 0; i < 52 - nbrCheques; i++)
            {
                g.DrawLine(pen, 50, offsetY, 360, offsetY);
                offsetY += fontFooter.Height;
            }




            // The net amount repeats the cheque sum shown as TOTAL EFFETS, here passed through
            // Methodes.champDecimal.
            g.DrawString("MONTANT NET/NET AMOUNT: ", fontHeader, drawBrush, new Rectangle(50, offsetY, 200, fontHeader.Height));
            g.DrawString(Methodes.champDecimal(cheque).ToString("C2"), fontHeader, drawBrush, new Rectangle(280, offsetY, 80, fontHeader.Height), right);
            offsetY += fontFooter.Height;
            //Ligne signature
            g.DrawLine(blackpen, 450, offsetY, 750, offsetY);
            g.DrawString("Signature du déposant", fontHeader, drawBrush, new Rectangle(450, offsetY, 300, fontHeader.Height), center);
            g.DrawString("Depositor's signature", fontHeader, drawBrush, new Rectangle(450, offsetY + fontFooter.Height, 300, fontHeader.Height), center);





        }
        /// <summary>
        /// A plain holder of public fields for one line item. Quantities such as Qte, Pieces and
        /// Avant are kept as strings, while the dimensions and unit count are doubles.
        /// </summary>
        public class LivLoc
        {
            public int Ligne;
            public int NumeroStock;

            public int idSucc;
            public int idLigneTransaction;
            public string Description;
            public string Pieces;
            public string Note;
            public string NumeroProduit;
            public string Localisation;
            public string Qte;
            public string IdLoc;
            public string UM;
            public string Avant;
            public string NoFournisseur;
            public string Fournisseur;
            public string Lot;
            public double Longueur;
            public double Largeur;
            public double NbreUnite;
            public decimal PiedCarreTotal;


            /// <summary>
            /// The parameter order differs from the field order, so callers must pass arguments
            /// positionally in this order. For example, seq fills Ligne, stock fills NumeroStock,
            /// and piedCarre fills PiedCarreTotal.
            /// </summary>
            public LivLoc(int seq, string descrip, string pieces, string note, string prod, int stock, string loc, string qte, string idLoc, int idSucc,
                string um, string avant, int idLigneTransaction, decimal piedCarre, double longueur, double largeur, double nbreUnite, string noFourn,
                string fourn, string lot)
            {
                Ligne = seq;
                Description = descrip;
                Pieces = pieces;
                Note = note;
                NumeroProduit = prod;
                NumeroStock = stock;
                Localisation = loc;
                Qte = qte;
                this.IdLoc = idLoc;
                this.idSucc = idSucc;
                UM = um;
                Avant = avant;
                this.idLigneTransaction = idLigneTransaction;
                PiedCarreTotal = piedCarre;
                Longueur = longueur;
                Largeur = largeur;
                NbreUnite = nbreUnite;
                NoFournisseur = noFourn;
                Fournisseur = fourn;
                Lot = lot;
            }



        }










        /// <summary>
        /// Members without explicit values are numbered from 0, so bonDeCommande is 0 and
        /// bonDeTransfert is 10.
        /// </summary>
        public enum AppelePar
        {
            bonDeCommande,
            livraison,
            reception,
            soumission,
            bonDeVente,
            facture,
            Ceuillette,
            ajustementFacture,
            periodeAjustFacture,
            receptionTransfert,
            bonDeTransfert,
            /// <summary>
            /// An explicit value that skips 11. It also shifts the members after it, making mesure
            /// 13 and commandePoseur 14, so stored or compared integer values depend on this
            /// assignment.
            /// </summary>
            balanceCaisseBordereau = 12,
            mesure,
            commandePoseur,
        }
    }
}
